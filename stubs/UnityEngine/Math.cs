// Stand-in for the Unity engine's value types (Vector2, Vector3, Color, Rect, Bounds, Mathf, Random):
// only the members the game's scripts call, plus the rotation matrix the stand-in Transform uses.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y)
		{
			this.x = x;
			this.y = y;
			this.z = 0f;
		}

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = 1f;
		}

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>#RRGGBBAA, as Unity's ColorUtility writes it.</summary>
		public override string ToString()
		{
			// Unity's own Color.ToString writes "RGBA(r, g, b, a)" with decimal fractions. This
			// stub writes hex instead, so any text built from a colour differs from Unity's.
			return "#" + Byte(r) + Byte(g) + Byte(b) + Byte(a);
		}

		static string Byte(float value)
		{
			return ((int)Math.Round(Math.Clamp(value, 0f, 1f) * 255f)).ToString("X2");
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.extents = size * 0.5f;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public static float Min(float a, float b)
		{
			return a < b ? a : b;
		}

		public static int Min(int a, int b)
		{
			return a < b ? a : b;
		}

		public static float Max(float a, float b)
		{
			return a > b ? a : b;
		}

		public static int Max(int a, int b)
		{
			return a > b ? a : b;
		}

		public static float Tan(float f)
		{
			return (float)Math.Tan(f);
		}

		public static bool Approximately(float a, float b)
		{
			return Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8f);
		}
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();

		/// <summary>A value from min to max, both included.</summary>
		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}

		/// <summary>An integer from min up to max, max excluded; min when the range is empty.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}
	}

	/// <summary>
	/// A 3 x 3 rotation: Unity's Euler angles in degrees turn about Z, then X, then Y (R = Ry Rx Rz).
	/// </summary>
	internal struct Rotation
	{
		public double[,] m;

		public static Rotation Identity
		{
			get { return new Rotation { m = new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } } }; }
		}

		public static Rotation Euler(Vector3 angles)
		{
			double x = angles.x * Math.PI / 180, y = angles.y * Math.PI / 180, z = angles.z * Math.PI / 180;
			double cx = Math.Cos(x), sx = Math.Sin(x), cy = Math.Cos(y), sy = Math.Sin(y), cz = Math.Cos(z), sz = Math.Sin(z);
			Rotation rx = new Rotation { m = new double[,] { { 1, 0, 0 }, { 0, cx, -sx }, { 0, sx, cx } } };
			Rotation ry = new Rotation { m = new double[,] { { cy, 0, sy }, { 0, 1, 0 }, { -sy, 0, cy } } };
			Rotation rz = new Rotation { m = new double[,] { { cz, -sz, 0 }, { sz, cz, 0 }, { 0, 0, 1 } } };
			return ry * rx * rz;
		}

		/// <summary>The Euler angles of this rotation, each in 0 to 360.</summary>
		public Vector3 ToEuler()
		{
			double x = Math.Asin(Math.Clamp(-m[1, 2], -1, 1));
			double y, z;
			if (Math.Abs(m[1, 2]) < 0.999999)
			{
				y = Math.Atan2(m[0, 2], m[2, 2]);
				z = Math.Atan2(m[1, 0], m[1, 1]);
			}
			else
			{
				y = Math.Atan2(-m[2, 0], m[0, 0]);
				z = 0;
			}
			return new Vector3(Degrees(x), Degrees(y), Degrees(z));
		}

		static float Degrees(double radians)
		{
			double degrees = radians * 180 / Math.PI % 360;
			if (degrees < 0)
			{
				degrees += 360;
			}
			return degrees >= 359.9999 ? 0f : (float)degrees;
		}

		public Rotation Inverse()
		{
			Rotation t = new Rotation { m = new double[3, 3] };
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					t.m[i, j] = m[j, i];
				}
			}
			return t;
		}

		public static Rotation operator *(Rotation a, Rotation b)
		{
			Rotation c = new Rotation { m = new double[3, 3] };
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					c.m[i, j] = a.m[i, 0] * b.m[0, j] + a.m[i, 1] * b.m[1, j] + a.m[i, 2] * b.m[2, j];
				}
			}
			return c;
		}

		public static Vector3 operator *(Rotation a, Vector3 v)
		{
			return new Vector3(
				(float)(a.m[0, 0] * v.x + a.m[0, 1] * v.y + a.m[0, 2] * v.z),
				(float)(a.m[1, 0] * v.x + a.m[1, 1] * v.y + a.m[1, 2] * v.z),
				(float)(a.m[2, 0] * v.x + a.m[2, 1] * v.y + a.m[2, 2] * v.z));
		}
	}
}
