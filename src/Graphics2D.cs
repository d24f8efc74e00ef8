/*
 * Draws the 2D layer: the list of menu and HUD sprites, single sprites and the fade rectangle, in
 * screen pixels. Each sprite is drawn through its own model matrix, tinted by col with its alpha
 * scaled by alpha and fader. input_x_scale, input_x_offset and input_y_height tell the layout
 * where the 960x544 layer sits on the screen; Init sets them from the screen size.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace Rebel
{
	public static class Graphics2D
	{
		public static float input_x_scale = 1.0f;
		public static float input_x_offset = 0.0f;
		public static float input_y_height = 544.0f;

		private static List<Sprite> sprites = new List<Sprite>();

		private static GraphicsContext graphics;
		private static ShaderProgram program;
		private static Matrix4 matProjection;

		// a white pixel on a unit square, for the fade
		private static Texture2D white;
		private static VertexBuffer square;

		public static void Init(GraphicsContext graphicsContext)
		{
			graphics = graphicsContext;

			int width = graphics.Screen.Width;
			int height = graphics.Screen.Height;

			input_y_height = height;
			input_x_scale = height / 544.0f;
			input_x_offset = (width - 960.0f) * 0.5f;

			matProjection = Matrix4.Ortho(0, width, height, 0, -1.0f, 1.0f);
			program = new ShaderProgram("/Application/shaders/Sprite.cgx");

			white = new Texture2D(1, 1, false, PixelFormat.Rgba);
			white.SetPixels(0, new byte[] { 0xff, 0xff, 0xff, 0xff });

			square = new VertexBuffer(4, VertexFormat.Float3, VertexFormat.Float2);
			square.SetVertices(0, new float[] { 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0 });
			square.SetVertices(1, new float[] { 0, 0, 1, 0, 1, 1, 0, 1 });
		}

		public static Sprite AddSprite(Sprite sprite)
		{
			sprites.Add(sprite);
			return sprite;
		}

		public static Sprite AddSprite(etext text, uint argb, Font font, int positionX, int positionY, int which_page, int split_size)
		{
			return AddSprite(new Sprite(textdefs.cur_text[(int)text], argb, font, positionX, positionY, which_page, split_size));
		}

		public static void ClearSprite()
		{
			foreach (Sprite sprite in sprites)
			{
				sprite.Dispose();
			}
			sprites.Clear();
		}

		// fills a rectangle with argb, alpha in the top byte
		public static void FillRect(uint argb, float x, float y, float w, float h)
		{
			Matrix4 matModel = Matrix4.Translation(new Vector3(x, y, 0.0f)) * Matrix4.Scale(new Vector3(w, h, 1.0f));
			Vector4 colour = new Vector4(((argb >> 16) & 0xff) / 255.0f, ((argb >> 8) & 0xff) / 255.0f, (argb & 0xff) / 255.0f, (argb >> 24) / 255.0f);

			graphics.SetShaderProgram(program);
			Draw(square, white, ref matModel, ref colour);
		}

		public static void StartDrawSprites()
		{
			graphics.SetShaderProgram(program);
		}

		public static void DrawSprites()
		{
			foreach (Sprite sprite in sprites)
			{
				DrawSprite(sprite, 0, 0, 0, 1);
			}
		}

		// force 1 draws the sprite even when it is hidden
		public static void DrawSprite(Sprite sprite, float offsetX, float offsetY, int force, float scale)
		{
			if ((force == 0) && (sprite.Visible == false))
			{
				return;
			}

			Matrix4 matModel = sprite.CreateModelMatrix(offsetX, offsetY, scale);
			Vector4 colour = sprite.col;
			colour.W *= sprite.alpha * sprite.fader;

			Draw(sprite.Vertices, sprite.Texture, ref matModel, ref colour);
		}

		private static void Draw(VertexBuffer vertices, Texture2D texture, ref Matrix4 matModel, ref Vector4 colour)
		{
			Matrix4 matWorldViewProj = matProjection * matModel;

			program.SetUniformValue(0, ref matWorldViewProj);
			program.SetUniformValue(1, ref colour);

			graphics.SetVertexBuffer(0, vertices);
			graphics.SetTexture(0, texture);
			graphics.DrawArrays(DrawMode.TriangleFan, 0, 4);
		}
	}
}
