/*
 * Stand-in for the handheld runtime's model library (Sce.PlayStation.HighLevel.Model). Each model
 * opens its file and is a blank placeholder: a root bone with one child and one motion, which
 * Animate plays between FrameStart and FrameEnd. Drawing draws nothing, as a renderer is not
 * rebuilt.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.StandIn;

namespace Sce.PlayStation.HighLevel.Model
{
	public enum BasicMotionRepeatMode { Repeat, None }

	public class BasicBone
	{
		public Vector3 Translation;
	}

	public class BasicMotion
	{
		public float Frame;
		public float FrameStart;
		public float FrameEnd;
		public float FrameRate = 30.0f;
		public BasicMotionRepeatMode FrameRepeat;
		public float Weight = 1.0f;
		public object[] FCurves = new object[0];
	}

	public class BasicModel : IDisposable
	{
		public BasicBone[] Bones = new BasicBone[] { new BasicBone(), new BasicBone() };
		public BasicMotion[] Motions = new BasicMotion[] { new BasicMotion() };

		private int currentMotion;
		private Matrix4 worldMatrix;
		private Texture fudgeFrom;
		private Texture fudgeTo;

		public BasicModel(string fileName, int index, BasicTextureContainer textures)
		{
			Files.Read(fileName);
		}

		public void SetCurrentMotion(int index)
		{
			currentMotion = index;
		}

		public void SetWorldMatrix(ref Matrix4 world)
		{
			worldMatrix = world;
		}

		// moves the current motion's frame on by step at its rate: past FrameEnd it wraps back to
		// FrameStart when repeating, and holds at FrameEnd when not
		public void Animate(float step)
		{
			BasicMotion m = Motions[currentMotion];
			float frame = Math.Max(m.Frame, m.FrameStart) + step * m.FrameRate;
			if (frame > m.FrameEnd)
			{
				float length = m.FrameEnd - m.FrameStart;
				if (m.FrameRepeat == BasicMotionRepeatMode.Repeat && length > 0.0f)
				{
					frame = m.FrameStart + (frame - m.FrameStart) % length;
				}
				else
				{
					frame = m.FrameEnd;
				}
			}
			m.Frame = frame;
		}

		// the textures whose use the costume swaps: fudgeFrom is drawn as fudgeTo
		public void SetFudgeTextures(Texture from, Texture to)
		{
			fudgeFrom = from;
			fudgeTo = to;
		}

		public void Update() { }
		public void Draw(GraphicsContext graphics, BasicProgram program) { }
		public void Dispose() { }
	}

	public class BasicProgram : ShaderProgram
	{
		public BasicParameters Parameters { get; private set; }

		public BasicProgram(string fileName) : base(fileName)
		{
			Parameters = new BasicParameters();
		}
	}

	public class BasicParameters
	{
		public void ResetTexture() { }
		public void SetProjectionMatrix(ref Matrix4 projection) { }
		public void SetViewMatrix(ref Matrix4 view) { }
		public void SetTexCoordOffset(int index, float x, float y, float w, float h) { }
	}

	public class BasicTextureContainer : IDisposable
	{
		// a blank model brings no textures of its own
		public Texture Find(string fileName)
		{
			return null;
		}

		public void Dispose() { }
	}
}
