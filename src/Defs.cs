/*
 * Shares one random generator for float helpers that return values in [0, range) or [min, max).
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace Rebel
{
	public class Defs
	{
		public static System.Random gRandNum = new System.Random();

		public static float RANDOM_RANGE( float range )
		{
			return ((float)gRandNum.NextDouble() * range);
		}
		
		public static float RANDOM_RANGE( float min, float max )
		{
			// Example: min 2, max 5 and a draw of 0.5 give 3.5.
			return ((float)gRandNum.NextDouble() * (max-min))+min;
		}
	}
}
