/*
 * The program's start. Sets up the graphics device, the 2D layer on its context and the game
 * scene, then runs frames until the device closes the app: events, input, the time since the
 * last frame, the scene's update and its render. The scene and the device are released when the
 * app closes.
 */
using System;
using System.Diagnostics;
using Sce.PlayStation.Core.Environment;

namespace Rebel
{
	public class AppMain
	{
		private static GraphicsDevice graphicsDevice;
		private static SceneTitle sceneTitle;
		private static Stopwatch frameTimer;

		public static void Main(string[] args)
		{
			Init();

			// the device ends the process when it closes the app
			AppDomain.CurrentDomain.ProcessExit += delegate { Term(); };

			while (true)
			{
				Frame();
			}
		}

		public static void Init()
		{
			graphicsDevice = new GraphicsDevice();
			graphicsDevice.Init();

			Graphics2D.Init(graphicsDevice.Graphics);

			sceneTitle = new SceneTitle();
			sceneTitle.Init(graphicsDevice.Graphics);

			frameTimer = Stopwatch.StartNew();
		}

		public static void Frame()
		{
			SystemEvents.CheckEvents();
			InputManager.Update(graphicsDevice.DisplayWidth, graphicsDevice.DisplayHeight);

			Fps.SetFpsTime((float)frameTimer.Elapsed.TotalMilliseconds);
			frameTimer.Restart();

			sceneTitle.Update();
			sceneTitle.Render();
		}

		public static void Term()
		{
			sceneTitle.Term();
			graphicsDevice.Term();
		}
	}
}
