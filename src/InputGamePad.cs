/*
 * The game pad as it is this frame: the buttons held and both analog sticks from -1 to 1.
 */
using Sce.PlayStation.Core.Input;

namespace Rebel
{
	public class InputGamePad
	{
		public InputGamePadState Scan;
		public float AnalogLeftX;
		public float AnalogLeftY;
		public float AnalogRightX;
		public float AnalogRightY;

		public void Update(GamePadData data)
		{
			// the buttons share their bits with InputGamePadState
			Scan = (InputGamePadState)data.Buttons;
			AnalogLeftX = data.AnalogLeftX;
			AnalogLeftY = data.AnalogLeftY;
			AnalogRightX = data.AnalogRightX;
			AnalogRightY = data.AnalogRightY;
		}
	}
}
