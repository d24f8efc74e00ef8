/*
 * Holds two static floats, a time and a value, that any code can set and read until they are
 * overwritten.
 */
namespace Rebel
{
	public static class Fps
	{
		// set time
		public static void SetFpsTime(float time)
		{
			fpsTime = time;
		}
		
		public static float GetFpsTime()
		{
			return(fpsTime);
		}
		
		// set value
		public static void SetFpsVal(float val)
		{
			fpsVal = val;
		}
		
		public static float GetFpsVal()
		{
			return(fpsVal);
		}
		
		private static float fpsTime;
		private static float fpsVal;
	
	}
}
