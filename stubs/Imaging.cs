/*
 * Stand-in for the handheld runtime's imaging (Sce.PlayStation.Core.Imaging): a font opens its file
 * and measures text from its size (a line is the size high, a character half the size wide); an
 * image is an RGBA buffer of its size in its background colour, and drawing text into it draws
 * nothing.
 */
using System;
using Sce.PlayStation.StandIn;

namespace Sce.PlayStation.Core.Imaging
{
	public enum FontStyle { Regular }
	public enum ImageMode { Rgba }

	public struct FontMetrics
	{
		public int Height;
	}

	public class Font
	{
		private readonly int size;

		public Font(string fileName, int size, FontStyle style)
		{
			Files.Read(fileName);
			this.size = size;
		}

		public FontMetrics Metrics
		{
			get { FontMetrics m; m.Height = size; return m; }
		}

		public int GetTextWidth(string text)
		{
			return text.Length * size / 2;
		}
	}

	public struct ImageSize
	{
		public int Width;
		public int Height;

		public ImageSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public struct ImageColor
	{
		public int R, G, B, A;

		public ImageColor(int r, int g, int b, int a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}
	}

	public struct ImagePosition
	{
		public int X;
		public int Y;

		public ImagePosition(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public class Image : IDisposable
	{
		private readonly byte[] pixels;

		public Image(ImageMode mode, ImageSize size, ImageColor colour)
		{
			pixels = new byte[size.Width * size.Height * 4];
			for (int i = 0; i < pixels.Length; i += 4)
			{
				pixels[i] = (byte)colour.R;
				pixels[i + 1] = (byte)colour.G;
				pixels[i + 2] = (byte)colour.B;
				pixels[i + 3] = (byte)colour.A;
			}
		}

		public void DrawText(string text, ImageColor colour, Font font, ImagePosition position) { }

		public byte[] ToBuffer()
		{
			return pixels;
		}

		public void Dispose() { }
	}
}
