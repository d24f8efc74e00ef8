/*
 * Stand-in host for the handheld: the parts of the device that its runtime API reaches and that
 * this machine does not have. Files maps the device's folders onto this machine. Device is the
 * input device, fed one command a frame from standard input (or handed the same lines by code,
 * when it never closes the app). Speaker prints what the sound hardware would play.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.StandIn
{
	public static class Files
	{
		// the device's writable folder, which the game opens through System.IO directly
		public const string Documents = "/Documents/";

		static Files()
		{
			Directory.CreateDirectory(Documents);
		}

		// "/Application/..." is the program's own folder; a missing file fails as on the device
		public static byte[] Read(string devicePath)
		{
			const string application = "/Application/";
			string path = devicePath;
			if (devicePath.StartsWith(application, StringComparison.Ordinal))
			{
				path = Path.Combine(AppContext.BaseDirectory, devicePath.Substring(application.Length));
			}
			return File.ReadAllBytes(path);
		}
	}

	public static class Speaker
	{
		public static void Play(string kind, string devicePath, float volume)
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.00}", kind, Path.GetFileName(devicePath), volume));
		}
	}

	public static class Device
	{
		public const int Width = 960;
		public const int Height = 544;

		private static Queue<string> handed;
		private static int waitFrames;

		internal static List<TouchData> touches = new List<TouchData>();
		internal static GamePadData pad;
		internal static MotionData motion;

		// From now on the device takes these lines, and later handed ones, instead of standard input.
		public static void Hand(params string[] lines)
		{
			if (handed == null)
			{
				handed = new Queue<string>();
			}
			foreach (string line in lines)
			{
				handed.Enqueue(line);
			}
		}

		// Moves the device on by one frame: a finger that went down is now held, one that came up
		// is gone, and the next command, if no wait is running, is taken.
		public static void NextFrame()
		{
			for (int i = 0; i < touches.Count; i++)
			{
				TouchData t = touches[i];
				if (t.Status == TouchStatus.Up)
				{
					touches.RemoveAt(i--);
					continue;
				}
				t.Status = TouchStatus.Move;
				touches[i] = t;
			}

			if (waitFrames > 0)
			{
				waitFrames--;
				return;
			}

			string line;
			if (handed != null)
			{
				line = handed.Count > 0 ? handed.Dequeue() : "";
			}
			else
			{
				line = Console.In.ReadLine();
				if (line == null || line.Trim() == "quit")
				{
					// the device closes the app
					System.Environment.Exit(0);
				}
			}
			Command(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}

		private static void Command(string[] words)
		{
			if (words.Length == 0)
			{
				return;
			}
			switch (words[0])
			{
				case "touch":
					touches.Clear();
					touches.Add(Touch(TouchStatus.Down, Number(words[1]), Number(words[2])));
					break;
				case "move":
					touches.Clear();
					touches.Add(Touch(TouchStatus.Move, Number(words[1]), Number(words[2])));
					break;
				case "release":
					for (int i = 0; i < touches.Count; i++)
					{
						TouchData t = touches[i];
						t.Status = TouchStatus.Up;
						touches[i] = t;
					}
					break;
				case "pad":
					pad.Buttons = 0;
					for (int i = 1; i < words.Length; i++)
					{
						pad.Buttons |= Enum.Parse<GamePadButtons>(words[i], true);
					}
					break;
				case "stick":
					pad.AnalogLeftX = Number(words[1]);
					pad.AnalogLeftY = Number(words[2]);
					break;
				case "tilt":
					motion.Acceleration = new Sce.PlayStation.Core.Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
					break;
				case "wait":
					waitFrames = int.Parse(words[1], CultureInfo.InvariantCulture) - 1;
					break;
			}
		}

		// a touch at screen pixel x,y, kept as the runtime does: -0.5 to 0.5 across the screen
		private static TouchData Touch(TouchStatus status, float x, float y)
		{
			TouchData t = new TouchData();
			t.Status = status;
			t.X = x / Width - 0.5f;
			t.Y = y / Height - 0.5f;
			return t;
		}

		private static float Number(string word)
		{
			return float.Parse(word, CultureInfo.InvariantCulture);
		}
	}
}
