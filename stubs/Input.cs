/*
 * Stand-in for the handheld runtime's input (Sce.PlayStation.Core.Input): touch panel, game pad and
 * accelerometer, read from the stand-in device (Sce.PlayStation.StandIn.Device) as it is this frame.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.StandIn;

namespace Sce.PlayStation.Core.Input
{
	public enum TouchStatus { None, Down, Up, Move, Canceled }

	[Flags]
	public enum GamePadButtons { Left = 1, Up = 2, Right = 4, Down = 8, Square = 16, Triangle = 32, Circle = 64, Cross = 128, Start = 256, Select = 512, L = 1024, R = 2048 }

	// X and Y run from -0.5 to 0.5 across the screen
	public struct TouchData
	{
		public int ID;
		public TouchStatus Status;
		public float X;
		public float Y;
	}

	public struct GamePadData
	{
		public GamePadButtons Buttons;
		public float AnalogLeftX;
		public float AnalogLeftY;
		public float AnalogRightX;
		public float AnalogRightY;
	}

	public struct MotionData
	{
		public Vector3 Acceleration;
	}

	public static class Touch
	{
		public static List<TouchData> GetData(int deviceIndex)
		{
			return new List<TouchData>(Device.touches);
		}
	}

	public static class GamePad
	{
		public static GamePadData GetData(int deviceIndex)
		{
			return Device.pad;
		}
	}

	public static class Motion
	{
		public static MotionData GetData(int deviceIndex)
		{
			return Device.motion;
		}
	}
}
