// Stand-in for the Unity engine's value types (UnityEngine): only the members these scripts use.
// Quaternion keeps its Euler angles as they are set; no rotation maths is done with it.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

		public static Vector2 operator *(float k, Vector2 v) => new Vector2(k * v.x, k * v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);

		public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);

		public static Vector3 operator *(Vector3 v, float k) => new Vector3(v.x * k, v.y * k, v.z * k);

		public static Vector3 operator *(float k, Vector3 v) => v * k;
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// identity here is the default struct with zero Euler angles, whereas in Unity the default
		/// quaternion (all components 0) differs from identity (w = 1).
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public Color(float r, float g, float b) : this(r, g, b, 1) { }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float xMin => x;

		public float yMin => y;

		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Matrix4x4
	{
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public const float Deg2Rad = PI / 180;

		public static float Sqrt(float f) => (float)Math.Sqrt(f);

		public static float Sin(float f) => (float)Math.Sin(f);

		public static float Cos(float f) => (float)Math.Cos(f);

		public static float Abs(float f) => Math.Abs(f);

		public static float Floor(float f) => (float)Math.Floor(f);

		public static float Min(float a, float b) => Math.Min(a, b);

		public static float Max(float a, float b) => Math.Max(a, b);

		public static int Max(int a, int b) => Math.Max(a, b);
	}
}
