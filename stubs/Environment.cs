/*
 * Stand-in for the handheld runtime's environment (Sce.PlayStation.Core.Environment): the system
 * language is this machine's current culture, and checking events moves the stand-in device on
 * by a frame.
 */
using System.Globalization;
using Sce.PlayStation.StandIn;

namespace Sce.PlayStation.Core.Environment
{
	public static class SystemParameters
	{
		public static string Language
		{
			get { return CultureInfo.CurrentCulture.Name; }
		}
	}

	public static class SystemEvents
	{
		public static void CheckEvents()
		{
			Device.NextFrame();
		}
	}
}
