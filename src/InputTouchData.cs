/*
 * Plain record of one touch: its id, screen position and state.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;

namespace Rebel
{
	public class InputTouchData
	{
		public int 				Id;
		public float 			ScrPosX;
		public float 			ScrPosY;
		public InputTouchState 	State;
	}
}
