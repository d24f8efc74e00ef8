/*
 * Stand-in for the handheld runtime's core math (Sce.PlayStation.Core), written from the game's
 * callers. Matrix4 keeps columns: Mcr is column c, row r, so M41..M43 hold the translation, a
 * point is transformed as a column vector and a*b applies b first. Perspective is right-handed,
 * looks down -Z and puts -z into w.
 */
using System;

namespace Sce.PlayStation.Core
{
	/// <summary>
	/// Vectors, quaternions and 4x4 matrices for placing models and sprites, with FMath turning
	/// degrees into radians and back. Transformation multiplies Translation by Rotation by Scale,
	/// so a point is scaled, then turned by the quaternion, then moved. Ortho(0, 960, 544, 0, -1,
	/// 1), as the 2D layer builds it on this 960x544 screen, gives M11 = 2/960, M41 = -1, M22 =
	/// -2/544 and M42 = 1. Pixel (960, 0) therefore lands at (1, 1), the top right, and y = 544
	/// lands at -1.
	/// </summary>
	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public static Vector3 Zero
		{
			get { return new Vector3(0.0f, 0.0f, 0.0f); }
		}

		public float LengthSquared()
		{
			return X * X + Y * Y + Z * Z;
		}

		public float Length()
		{
			return MathF.Sqrt(LengthSquared());
		}

		public float DistanceSquared(Vector3 v)
		{
			return (this - v).LengthSquared();
		}

		public Vector3 Normalize()
		{
			return this * (1.0f / Length());
		}

		// turns the vector about the Y axis by an angle in radians
		public Vector3 RotateY(float angle)
		{
			float c = MathF.Cos(angle);
			float s = MathF.Sin(angle);
			return new Vector3(X * c + Z * s, Y, Z * c - X * s);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}

		public static Vector3 operator *(Vector3 a, float f)
		{
			return new Vector3(a.X * f, a.Y * f, a.Z * f);
		}
	}

	public struct Vector4
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector4(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}
	}

	public struct Quaternion
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Quaternion(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}

		private static Quaternion RotationX(float angle)
		{
			return new Quaternion(MathF.Sin(angle * 0.5f), 0.0f, 0.0f, MathF.Cos(angle * 0.5f));
		}

		public static Quaternion RotationY(float angle)
		{
			return new Quaternion(0.0f, MathF.Sin(angle * 0.5f), 0.0f, MathF.Cos(angle * 0.5f));
		}

		private static Quaternion RotationZ(float angle)
		{
			return new Quaternion(0.0f, 0.0f, MathF.Sin(angle * 0.5f), MathF.Cos(angle * 0.5f));
		}

		// turns about X first, then Y, then Z
		public static Quaternion RotationXyz(float x, float y, float z)
		{
			return RotationZ(z) * RotationY(y) * RotationX(x);
		}

		// a*b turns by b first
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
				a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
				a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
				a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);
		}
	}

	public struct Matrix4
	{
		public float M11, M12, M13, M14;
		public float M21, M22, M23, M24;
		public float M31, M32, M33, M34;
		public float M41, M42, M43, M44;

		public static Matrix4 Identity
		{
			get { return Scale(new Vector3(1.0f, 1.0f, 1.0f)); }
		}

		public static Matrix4 Scale(Vector3 s)
		{
			Matrix4 m = new Matrix4();
			m.M11 = s.X;
			m.M22 = s.Y;
			m.M33 = s.Z;
			m.M44 = 1.0f;
			return m;
		}

		public static Matrix4 Translation(Vector3 t)
		{
			Matrix4 m = Identity;
			m.M41 = t.X;
			m.M42 = t.Y;
			m.M43 = t.Z;
			return m;
		}

		private static Matrix4 RotationX(float angle)
		{
			Matrix4 m = Identity;
			m.M22 = MathF.Cos(angle);
			m.M23 = MathF.Sin(angle);
			m.M32 = -m.M23;
			m.M33 = m.M22;
			return m;
		}

		private static Matrix4 RotationY(float angle)
		{
			Matrix4 m = Identity;
			m.M11 = MathF.Cos(angle);
			m.M31 = MathF.Sin(angle);
			m.M13 = -m.M31;
			m.M33 = m.M11;
			return m;
		}

		private static Matrix4 RotationZ(float angle)
		{
			Matrix4 m = Identity;
			m.M11 = MathF.Cos(angle);
			m.M12 = MathF.Sin(angle);
			m.M21 = -m.M12;
			m.M22 = m.M11;
			return m;
		}

		// turns about X first, then Y, then Z
		public static Matrix4 RotationXyz(Vector3 angles)
		{
			return RotationZ(angles.Z) * RotationY(angles.Y) * RotationX(angles.X);
		}

		private static Matrix4 Rotation(Quaternion q)
		{
			Matrix4 m = Identity;
			m.M11 = 1.0f - 2.0f * (q.Y * q.Y + q.Z * q.Z);
			m.M12 = 2.0f * (q.X * q.Y + q.Z * q.W);
			m.M13 = 2.0f * (q.X * q.Z - q.Y * q.W);
			m.M21 = 2.0f * (q.X * q.Y - q.Z * q.W);
			m.M22 = 1.0f - 2.0f * (q.X * q.X + q.Z * q.Z);
			m.M23 = 2.0f * (q.Y * q.Z + q.X * q.W);
			m.M31 = 2.0f * (q.X * q.Z + q.Y * q.W);
			m.M32 = 2.0f * (q.Y * q.Z - q.X * q.W);
			m.M33 = 1.0f - 2.0f * (q.X * q.X + q.Y * q.Y);
			return m;
		}

		// scales, then rotates, then translates
		public static Matrix4 Transformation(Vector3 translation, Quaternion rotation, Vector3 scale)
		{
			return Translation(translation) * Rotation(rotation) * Scale(scale);
		}

		public static Matrix4 Perspective(float fovy, float aspect, float near, float far)
		{
			float f = 1.0f / MathF.Tan(fovy * 0.5f);
			Matrix4 m = new Matrix4();
			m.M11 = f / aspect;
			m.M22 = f;
			m.M33 = (far + near) / (near - far);
			m.M34 = -1.0f;
			m.M43 = 2.0f * far * near / (near - far);
			return m;
		}

		public static Matrix4 Ortho(float left, float right, float bottom, float top, float near, float far)
		{
			Matrix4 m = Identity;
			m.M11 = 2.0f / (right - left);
			m.M22 = 2.0f / (top - bottom);
			m.M33 = -2.0f / (far - near);
			m.M41 = -(right + left) / (right - left);
			m.M42 = -(top + bottom) / (top - bottom);
			m.M43 = -(far + near) / (far - near);
			return m;
		}

		public Vector3 TransformPoint(Vector3 v)
		{
			return new Vector3(
				M11 * v.X + M21 * v.Y + M31 * v.Z + M41,
				M12 * v.X + M22 * v.Y + M32 * v.Z + M42,
				M13 * v.X + M23 * v.Y + M33 * v.Z + M43);
		}

		public static Matrix4 operator *(Matrix4 a, Matrix4 b)
		{
			float[] x = a.ToArray();
			float[] y = b.ToArray();
			float[] m = new float[16];
			for (int c = 0; c < 4; c++)
			{
				for (int r = 0; r < 4; r++)
				{
					for (int k = 0; k < 4; k++)
					{
						m[c * 4 + r] += x[k * 4 + r] * y[c * 4 + k];
					}
				}
			}
			return FromArray(m);
		}

		private float[] ToArray()
		{
			return new float[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
		}

		private static Matrix4 FromArray(float[] a)
		{
			Matrix4 m;
			m.M11 = a[0]; m.M12 = a[1]; m.M13 = a[2]; m.M14 = a[3];
			m.M21 = a[4]; m.M22 = a[5]; m.M23 = a[6]; m.M24 = a[7];
			m.M31 = a[8]; m.M32 = a[9]; m.M33 = a[10]; m.M34 = a[11];
			m.M41 = a[12]; m.M42 = a[13]; m.M43 = a[14]; m.M44 = a[15];
			return m;
		}
	}

	public static class FMath
	{
		public static float Radians(float degrees)
		{
			return degrees * MathF.PI / 180.0f;
		}

		public static float Degrees(float radians)
		{
			return radians * 180.0f / MathF.PI;
		}

		public static float Sin(float radians)
		{
			return MathF.Sin(radians);
		}

		public static float Cos(float radians)
		{
			return MathF.Cos(radians);
		}
	}
}
