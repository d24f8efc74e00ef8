/*
 * Reads the touch panel and the game pad once a frame, and holds the control settings that the
 * options page changes and storage saves: INPUT_Type 0 for pad and virtual stick or 1 for tilt,
 * the tilt scale (0-200) and centre (accelerometer x 100), and the virtual stick's size (0-200)
 * and dead zone (0-50) in pixels.
 */
using Sce.PlayStation.Core.Input;

namespace Rebel
{
	public static class InputManager
	{
		public static int INPUT_Type = 0;
		public static int INPUT_TiltScale = 100;
		public static int INPUT_TiltCentreX = 0;
		public static int INPUT_TiltCentreY = 0;
		public static int INPUT_VirtualSize = 100;
		public static int INPUT_VirtualDeadZone = 10;

		public static InputTouch InputTouch = new InputTouch();
		public static InputGamePad InputGamePad = new InputGamePad();

		public static void Update(int displayWidth, int displayHeight)
		{
			InputTouch.Update(Touch.GetData(0), displayWidth, displayHeight);
			InputGamePad.Update(GamePad.GetData(0));
		}
	}
}
