/*
 * Holds one textured quad tied to a menu page and drawn at a screen position. It is built either
 * from a rectangle of an existing texture or from text rendered into a new texture, with optional
 * word wrap or alignment. Both constructors set the texture before calling SetDrawRect, which
 * needs the texture size to turn pixels into texture coordinates. Each frame,
 * SetVisibleBasedOnPage steps the fader, and CreateModelMatrix turns position, scale and fader
 * into a matrix that slides the sprite vertically while it fades. Touched tests a point against
 * the sprite's page, visibility and rectangle.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace Rebel
{
	public class Sprite : IDisposable
	{
		public Vector4 col = new Vector4(1.0f,1.0f,1.0f,1.0f);
		
		// vertices for drawing sprite
		private VertexBuffer vertices;

		// world position, origin at top-left
		private float positionX;
		private float positionY;
		/// <summary>
		/// Last drawn Y including the fade slide; CreateModelMatrix writes it only while mover is
		/// nonzero.
		/// </summary>
		private float movepositionY;

		private float originalpositionX;
		private float originalpositionY;

		// drawing rectangle in texture space, origin at top-left
		private float drawRectW;
		private float drawRectH;
		private float drawRectX;
		private float drawRectY;

		// scaling value
		private float scaleX;
		private float scaleY;

		private Texture2D texture;
		// a text sprite owns the texture it draws its text into
		private bool owns_texture;

		// visible flag
		private bool visible;

		/// <summary>
		/// Fade level from 0 to 1, stepped by SetVisibleBasedOnPage; it also drives the slide
		/// offset in CreateModelMatrix.
		/// </summary>
		public float fader;
		public float alpha;

		// page
		private int page_num;

		// mover
		private int mover;
		/// <summary>
		/// speed scales the slide applied while fading when mover is nonzero. It is taken from
		/// Defs.RANDOM_RANGE times ten, and drawn again each time the sprite finishes fading out.
		/// </summary>
		private float speed;

		// constructor
		// drawX/Y, drawW/H are position (x,y) and size (width, height) of the sprite in the texture
		// drawX, drawY, drawW, or drawH are in PIXELS not texels
		public Sprite(Texture2D texture,
		              float drawX, float drawY,
		              float drawW, float drawH, 
		              float positionX, float positionY,
			          int which_page)
		{
			// set texture
			SetTexture(texture);

			// set drawing rectangle
			SetDrawRect(drawX, drawY, drawW, drawH);

			// set position (origin at top-left)
			this.PositionX = positionX;
			this.PositionY = positionY;

			this.OriginalPositionX = positionX;
			this.OriginalPositionY = positionY;

  			this.movepositionY =  positionY;
			

			// set scaling value
			this.ScaleX = 1.0f;
			this.ScaleY = 1.0f;

			this.alpha = 1.0f;

			this.mover = 1;

			// initially not visible
			this.Visible = false;

			// fader;
			this.fader = 0.0f;

			// set page
			this.page_num = which_page;

			// init for 0, 1 & 11 pages
			if (page_num == (int)eGameState.FONT_NUMBERS ||
			    page_num == (int)eGameState.PLAYING_PAGE ||
				page_num == (int)eGameState.LOADING_UP)
			{
				// Pages 0, 1 and 11 start fully faded in with no slide, so they draw in place at
				// once.
				this.fader = 1.0f;
				this.mover = 0;
			}

			this.speed = Defs.RANDOM_RANGE(10.0f,30.0f) * 10.0f;
		}
		
		// constructor overload
		// for text + word wrap
		// string to create sprite from
		// callback for text drawing
		// char argb is the colour
		// position and size (width, height) of the sprite in the texture
		// positionX, positionY, sizeW, or sizeH are in PIXELS not texels
		public Sprite(string text, 
		              uint argb,
		              Sce.PlayStation.Core.Imaging.Font font, 
		              int positionX, 
		              int positionY,
			          int which_page,
			          int split_size)
		{
			// text sizes
			FontMetrics plf = font.Metrics;
			int sizeH = plf.Height;
			int sizeW = font.GetTextWidth(text);

			// space handling
			string[] the_lines = null;
			int is_split = 0;
			// Wrapping applies only when a positive split_size is narrower than the whole text,
			// and the height then grows by an estimate of the wrapped lines needed. For example,
			// font height 20, text width 500, split 200 and one line give 500/200*2+1 = 5, so the
			// image is 200 by 100.
			if (split_size > 0 && sizeW > split_size)
			{
				// split text up
				the_lines = text.Split('\n');

				// increase memory
				sizeH *= sizeW / split_size * 2 + the_lines.Length;

				// set proper width
				sizeW = split_size;

				// use splitter
				is_split = 1;
			}

			// Negative split_size values choose alignment instead of wrapping: -1 centres and -2
			// right-aligns the text on positionX. For example, width 120 at positionX 400 starts
			// at 340 or 280.
			if (split_size == -1)
			{
				// centre the sprite on the x
				positionX -= sizeW/2;
			}

			if (split_size == -2)
			{
				// right-align the sprite on the x
				positionX -= sizeW;
			}

			// create image for text
			Sce.PlayStation.Core.Imaging.Image img = new Sce.PlayStation.Core.Imaging.Image(
				ImageMode.Rgba,new ImageSize(sizeW, sizeH),new ImageColor(0,0,0,0) );

			// Unpacks argb with alpha in the top byte, then red, green and blue; for example
			// 0xFF112233 gives red 0x11, green 0x22, blue 0x33 and alpha 0xFF.
			ImageColor colour = new ImageColor(((int)argb >> 16) & 0xFF,((int)argb >> 8) & 0xFF,((int)argb) & 0xFF,((int)argb >> 24) & 0xFF);

			// demo offset
			ImagePosition offset = new ImagePosition(0,0);

			// check we are splitting or not
			if (is_split == 0)
			{
				// draw text
				img.DrawText(text, colour, font, offset);
			}
			else
			{
				// get space size
				string spacer = " ";
				// Each word is drawn on its own and advanced by its width plus one space, so
				// spaces are skipped rather than drawn. A word moves to a new line before drawing
				// when its width plus the space would reach sizeW. Every newline-separated line
				// ends with a line advance.
				int space_w = font.GetTextWidth(spacer);

				// loop each line
				foreach(string line in the_lines)
				{
					// space hinting
					string[] the_words = line.Split(' ');

					// for each word in the line
					foreach(string word in the_words)
					{
						// word width plus space
						int wordW = font.GetTextWidth(word) + space_w;

						// does the word do a line space
						if (offset.X + wordW >= sizeW)
						{
							// back to the left
							offset.X = 0;

							// one line down
							offset.Y = offset.Y + font.Metrics.Height;
						}

						// draw text
						img.DrawText(word, colour, font, offset);

						// next word
						offset.X = offset.X + wordW;
					}

					// new line as we have spent the line
					offset.X = 0;
							
					// one line down
					offset.Y = offset.Y + font.Metrics.Height;
				}
			}

			// finalise the image
			Texture2D texture = new Texture2D(sizeW, sizeH, false, PixelFormat.Rgba);
			{
				 
				// copy image to texture
				texture.SetPixels(0, img.ToBuffer());

				// done with image
				img.Dispose();

				// set texture
				SetTexture(texture);
				owns_texture = true;

				// set drawing rectangle
				SetDrawRect(0, 0, texture.Width, texture.Height);

				// set position (origin at top-left)
				this.PositionX = positionX;
				this.PositionY = positionY;

				this.OriginalPositionX = positionX;
				this.OriginalPositionY = positionY;

				this.movepositionY =  positionY;
				
				// set scaling value
				this.ScaleX = 1.0f;
				this.ScaleY = 1.0f;

				this.alpha = 1.0f;

				this.mover = 1;

				// initially not visible
				this.Visible = false;

				// fader;
				this.fader = 0.0f;

				// set page
				this.page_num = which_page;

				// init for 0 & 11 pages
				if (page_num == (int)eGameState.FONT_NUMBERS ||
			    	page_num == (int)eGameState.PLAYING_PAGE)
				{
					// Unlike the texture constructor, page 1 is not in this list, so text on page
					// 1 starts at fader 0 and slides in.
					this.fader = 1.0f;
					this.mover = 0;
				}
				
				this.speed = Defs.RANDOM_RANGE(10.0f,30.0f) * 10.0f;
			}
		}

		/// <summary>
		/// Releases the vertex buffer that SetDrawRect built, and the texture of a text sprite.
		/// </summary>
		public void Dispose()
		{
			vertices.Dispose();
			vertices = null;
			if (owns_texture)
			{
				texture.Dispose();
			}
		}

		/*------- functionality -------*/

		// used by menu system to draw for only the current page
		public void SetVisibleBasedOnPage(int which_page)
		{
			// Page 0 sprites are left alone here, so their visibility and fader stay as the caller
			// set them.
			if (page_num == (int)eGameState.FONT_NUMBERS)
			{
				// affects random menu
				return;
			}

			// On the current page the sprite becomes visible at once and fades in by 0.06 per
			// call, reaching 1 after 17 calls from 0. Page 11 sprites become visible without any
			// change to fader.
			if (which_page == page_num)
			{
				// sprite is in the menu page - ensure visible
				this.visible = true;

				// page 0 & 11 used for game
				if (page_num != (int)eGameState.PLAYING_PAGE)
				{
					// increment
					fader += 0.06f;

					// check range
					if (fader > 1.0f)
					{
						fader = 1.0f;
					}
				}
			}
			else
			{
				// Off the current page, a visible sprite fades out by 0.06 per call and is hidden
				// only once fader drops below 0, so it keeps drawing while it fades. Page 11
				// sprites are hidden at once.
				if (page_num != (int)eGameState.PLAYING_PAGE)
				{
					// sprite is not in the current page
					if (visible == true)
					{						
						// fade will tell us visibility
						fader -= 0.06f;
						if (fader < 0.0f)
						{
							// turn off
							fader = 0.0f;
							this.visible = false;

							// A new slide speed is drawn so the next fade-in moves by a different
							// distance.
							this.speed = Defs.RANDOM_RANGE(10.0f,30.0f) * 10.0f;
						}
					}
				}
				else
				{
					// game sprite that is not visible
					this.visible = false;
				}
			}
		}
		
		/// <summary>
		/// Returns 1 when the point lies inside the draw rectangle grown by size on every side,
		/// edges included, and 0 otherwise. For example, a sprite at (100,50) sized 40 by 20 with
		/// size 5 accepts X from 95 to 145 and Y from 45 to 75. Scale is not applied, and off-page
		/// or hidden sprites never match.
		/// </summary>
		public int Touched(float testX, float testY, float size,int which_page)
		{
			if (which_page != page_num)
			{
				return(0);
			}
			
			if (this.visible == false)
			{
				return(0);
			}
			
			if (testX < this.PositionX - size)
			{
				return(0);
			}
			
			if (testY < this.PositionY - size)
			{
				return(0);
			}
			
			if (testX > this.PositionX + this.DrawRectW + size)
			{
				return(0);
			}

			if (testY > this.PositionY + this.DrawRectH + size)
			{
				return(0);
			}
			
			return(1);
		}
		
		/*------- accessors -------*/ 
		// functions calls C# getters and setters
		public float PositionX
		{
			get { return(positionX); }
			set { positionX = value; }
		}
		
		public float PositionY
		{
			get { return(positionY); }
			set { positionY = value; }
		}

		public float OriginalPositionX
		{
			get { return(originalpositionX); }
			set { originalpositionX = value; }
		}
		
		public float OriginalPositionY
		{
			get { return(originalpositionY); }
			set { originalpositionY = value; }
		}

		public float MovePositionY
		{
			get { return(movepositionY); }
		}
		
		public float DrawRectW
		{
			get { return(drawRectW); }
		}
		
		public float DrawRectH
		{
			get { return(drawRectH); }
		}
		
		public float DrawRectX
		{
			get { return(drawRectX); }
		}
		
		public float DrawRectY
		{
			get { return(drawRectY); }
		}
		
		public float ScaleX
		{
			get { return(scaleX); }
			set { scaleX = value; }
		}
		
		public float ScaleY
		{
			get { return(scaleY); }
			set { scaleY = value; }
		}
		
		public VertexBuffer Vertices
		{
			get { return(vertices); }
		}
		
		public Texture2D Texture
		{
			get { return(texture); }
		}
		
		public bool Visible
		{
			get { return(visible); }
			set { visible = value; }
		}
		
		// set the texture
		// texture is a texture to be set
		public void SetTexture(Texture2D texture)
		{
			this.texture = texture;
		}
		
		// set drawing rectangle
		// x, y is the position of the image in the texture
		// w, h will be the width and height of the image
		public void SetDrawRect(float x, float y, float w, float h)
		{
			// dispose of the vertex buffer
			if (vertices != null)
			{
				// The old buffer is disposed before a new one replaces it, so calling this again
				// does not keep two buffers.
				vertices.Dispose();
			}
			
			// recreate the vertex buffer texture coordinate to draw the image
			this.vertices = new VertexBuffer(4, VertexFormat.Float3, VertexFormat.Float2);
			
			// dimentions of the vertex buffer
			this.vertices.SetVertices(0, 
				new float[] {
					0.0f, 0.0f, 0.0f,	// set left-top(0.0f, 0.0f) of the image show
					w,    0.0f, 0.0f,	// set right-top(w, 0.0f) of the image show
					w,    h,    0.0f,	// set right-bottom(w, h) of the image show
					0.0f, h,    0.0f,	// set left-bottom(0.0f, h) of the image show
					}
			);
			
			float u0;
			float v0;
			float u1;
			float v1;
			
			// Pixel coordinates become 0 to 1 texture coordinates, so texture must be set first.
			// For example, x 64 and w 64 on a 256-wide texture give u0 0.25 and u1 0.5.
			u0 = x / this.texture.Width;
			v0 = y / this.texture.Height;
			u1 = (x + w) / this.texture.Width;
			v1 = (y + h) / this.texture.Height;				
			
			this.vertices.SetVertices(1, new float[] {
				u0, v0,     u1, v0,
				u1, v1,     u0, v1
			});
			
			this.drawRectX = x;
			this.drawRectY = y;
			this.drawRectW = w;
			this.drawRectH = h;
		}
		
		// calculate model matrix of sprite
		public Matrix4 CreateModelMatrix(float offsetX = 0.0f,float offsetY = 0.0f,float scale_up = 1.0f)
		{			
			// scale of object
			Matrix4 modelMatrix = Matrix4.Scale(new Vector3(scaleX * scale_up, scaleY * scale_up, 1.0f));
			// Scale is reset to 1 after each use, so any other scale must be set again before
			// every call.
			this.ScaleX = 1.0f;
			this.ScaleY = 1.0f;
			
			// M41 and M42 hold the translation that places the quad's top-left corner.
			modelMatrix.M41 = positionX + offsetX;

			if (mover != 0)
			{
				// The slide is (1 - fader) squared times speed, subtracted from Y. For example,
				// fader 0.5 with speed 200 lifts the sprite 50 pixels, and the slide shrinks to 0
				// as fader reaches 1.
				float f = 1.0f - fader;
				f *= f;
				f *= speed;
				offsetY -= f;
				this.movepositionY = positionY + offsetY;
			}

			modelMatrix.M42 = positionY + offsetY;

			return(modelMatrix);
		}

	}
}
