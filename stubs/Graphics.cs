/*
 * Stand-in for the handheld runtime's graphics (Sce.PlayStation.Core.Graphics): a 960x544 screen
 * whose SwapBuffers waits for the next 1/60 s as the display's vsync does. Nothing is drawn, as a
 * renderer is not rebuilt; textures know their size, from the PNG header when loaded from a file.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Sce.PlayStation.Core;
using Sce.PlayStation.StandIn;

namespace Sce.PlayStation.Core.Graphics
{
	/// <summary>
	/// The screen takes the device's 960x544, so the 2D layer's input scale is 1 and its offset 0.
	/// SwapBuffers waits in 1 ms sleeps until the next whole multiple of Frequency/60 ticks, so a
	/// call made 5 ms after a boundary returns about 11.7 ms later. A texture loaded from a file
	/// gets its width and height from the big-endian words at bytes 16 to 23 of the PNG.
	/// </summary>
	public enum EnableMode { DepthTest, Blend, CullFace }
	public enum DepthFuncMode { Never, LEqual }
	public enum CullFaceMode { Back }
	public enum CullFaceDirection { Ccw }
	public enum BlendFuncMode { Add }
	public enum BlendFuncFactor { SrcAlpha, OneMinusSrcAlpha }
	public enum TextureWrapMode { Repeat }
	public enum PixelFormat { Rgba }
	public enum VertexFormat { Float2, Float3 }
	public enum DrawMode { TriangleFan }

	public class FrameBuffer
	{
		public int Width { get; private set; }
		public int Height { get; private set; }

		public FrameBuffer(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public float AspectRatio
		{
			get { return (float)Width / Height; }
		}
	}

	public class GraphicsContext
	{
		private static readonly Stopwatch vsync = Stopwatch.StartNew();
		private readonly FrameBuffer screen = new FrameBuffer(Device.Width, Device.Height);

		public FrameBuffer Screen
		{
			get { return screen; }
		}

		public FrameBuffer GetFrameBuffer()
		{
			return screen;
		}

		public void SetViewport(int x, int y, int w, int h) { }
		public void SetClearColor(float r, float g, float b, float a) { }
		public void SetClearDepth(float depth) { }
		public void Enable(EnableMode mode) { }
		public void Disable(EnableMode mode) { }
		public void SetDepthFunc(DepthFuncMode mode, bool writeMask) { }
		public void SetCullFace(CullFaceMode mode, CullFaceDirection direction) { }
		public void SetBlendFunc(BlendFuncMode mode, BlendFuncFactor source, BlendFuncFactor destination) { }
		public void SetShaderProgram(ShaderProgram program) { }
		public void SetVertexBuffer(int index, VertexBuffer buffer) { }
		public void SetTexture(int index, Texture texture) { }
		public void Clear() { }
		public void DrawArrays(DrawMode mode, int first, int count) { }

		public void SwapBuffers()
		{
			long frame = Stopwatch.Frequency / 60;
			long next = (vsync.ElapsedTicks / frame + 1) * frame;
			while (vsync.ElapsedTicks < next)
			{
				Thread.Sleep(1);
			}
		}

		public void Dispose() { }
	}

	public class Texture : IDisposable
	{
		public int Width { get; protected set; }
		public int Height { get; protected set; }

		public void SetWrap(TextureWrapMode mode) { }
		public void Dispose() { }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string fileName, bool mipmap)
		{
			byte[] png = Files.Read(fileName);
			Width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
			Height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
		}

		public Texture2D(int width, int height, bool mipmap, PixelFormat format)
		{
			Width = width;
			Height = height;
		}

		public void SetPixels(int level, byte[] pixels) { }
	}

	public class VertexBuffer : IDisposable
	{
		public VertexBuffer(int vertexCount, params VertexFormat[] formats) { }
		public void SetVertices(int stream, float[] vertices) { }
		public void Dispose() { }
	}

	public class ShaderProgram : IDisposable
	{
		public ShaderProgram(string fileName)
		{
			Files.Read(fileName);
		}

		public void SetUniformValue(int index, ref Matrix4 value) { }
		public void SetUniformValue(int index, ref Vector4 value) { }
		public void Dispose() { }
	}
}
