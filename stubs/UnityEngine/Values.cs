// Stands in for the Unity engine (not Unity's code): vectors, rotations, colours, time, maths,
// random numbers and the log.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	// Kept as Euler angles: src/ only sets rotations from angles and reads them back.
	public struct Quaternion
	{
		Vector3 angles;

		public Vector3 eulerAngles => angles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(x, y, z) };
		public static Quaternion Euler(Vector3 euler) => new Quaternion { angles = euler };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1)
		{
		}

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
	}

	public static class Time
	{
		public static float deltaTime => Host.step;
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		// The maximum is excluded; when min is above max the two are swapped.
		public static int Range(int min, int max)
		{
			if (min > max)
			{
				(min, max) = (max, min);
			}
			return min == max ? min : generator.Next(min, max);
		}

		// Both ends are included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(generator.Next(int.MaxValue) / (double)(int.MaxValue - 1));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Print("log " + message);
		}

		public static void LogException(Exception exception)
		{
			Host.Report(exception);
		}
	}
}
