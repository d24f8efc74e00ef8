/*
 * The touches of this frame, in screen pixels, as InputManager read them from the device. With no
 * finger down there are none, and the position asked for reads 0.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core.Input;

namespace Rebel
{
	public class InputTouch
	{
		private List<InputTouchData> touches = new List<InputTouchData>();

		// data holds positions from -0.5 to 0.5 across the screen
		public void Update(List<TouchData> data, int displayWidth, int displayHeight)
		{
			touches.Clear();
			foreach (TouchData touch in data)
			{
				InputTouchData t = new InputTouchData();
				t.Id = touch.ID;
				t.ScrPosX = (touch.X + 0.5f) * displayWidth;
				t.ScrPosY = (touch.Y + 0.5f) * displayHeight;
				t.State = (InputTouchState)touch.Status;
				touches.Add(t);
			}
		}

		public int GetInputNum()
		{
			return touches.Count;
		}

		public InputTouchState GetInputState(int index)
		{
			return touches[index].State;
		}

		public float GetScrPosX(int index)
		{
			return (index < touches.Count) ? touches[index].ScrPosX : 0.0f;
		}

		public float GetScrPosY(int index)
		{
			return (index < touches.Count) ? touches[index].ScrPosY : 0.0f;
		}
	}
}
