/*
 * Owns the graphics context and caches the screen size read from its frame buffer at Init.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Rebel
{
	public class GraphicsDevice
	{
		GraphicsContext		useGraphics;

		int					displayWidth;
		int 				displayHeight;

		public GraphicsDevice()
		{

		}

		/// <summary>
		/// Until this runs, Graphics is null and both sizes are 0. It always returns true.
		/// </summary>
		public bool Init()
		{
			useGraphics = new GraphicsContext();

			displayWidth  = useGraphics.GetFrameBuffer().Width;
			displayHeight = useGraphics.GetFrameBuffer().Height;

			return (true);
		}

		/// <summary>
		/// After this, Graphics returns null while the cached sizes remain.
		/// </summary>
		public void Term()
		{
			useGraphics.Dispose();
			useGraphics = null;
		}

		public GraphicsContext Graphics
		{
			get { return (useGraphics); }
		}
		
		public int DisplayWidth
		{
			get { return (displayWidth); }
		}
		
		public int DisplayHeight
		{
			get { return (displayHeight); }
		}
	}
}
