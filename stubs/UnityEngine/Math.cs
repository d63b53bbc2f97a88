// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Rect, Color, Bounds, Mathf, Random).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 (0, 0);
		public static Vector2 up => new Vector2 (0, 1);
		public float magnitude => (float)Math.Sqrt (x * x + y * y);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static float Distance (Vector2 a, Vector2 b) => (a - b).magnitude;
		public static float Angle (Vector2 from, Vector2 to) => Vector3.Angle (from, to);
		public override string ToString () => $"({x:F1}, {y:F1})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt (sqrMagnitude);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && v == this;
		public override int GetHashCode () => x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Angle (Vector3 from, Vector3 to)
		{
			float d = from.magnitude * to.magnitude;
			return d < 1e-15f ? 0 : (float)(Math.Acos (Mathf.Clamp (Dot (from, to) / d, -1, 1)) * Mathf.Rad2Deg);
		}
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		static Quaternion axis (float angle, float ax, float ay, float az)
		{
			double h = angle * Mathf.Deg2Rad / 2, s = Math.Sin (h);
			return new Quaternion ((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos (h));
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) => axis (y, 0, 1, 0) * axis (x, 1, 0, 0) * axis (z, 0, 0, 1);
		public static Quaternion Euler (Vector3 e) => Euler (e.x, e.y, e.z);
		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public Vector3 eulerAngles {
			get {
				float sx = Mathf.Clamp (2 * (w * x - y * z), -1, 1);
				float ex = (float)Math.Asin (sx) * Mathf.Rad2Deg;
				float ey = Mathf.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y)) * Mathf.Rad2Deg;
				float ez = Mathf.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z)) * Mathf.Rad2Deg;
				return new Vector3 (wrap (ex), wrap (ey), wrap (ez));
			}
		}
		static float wrap (float a) => ((a % 360) + 360) % 360;

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	/// <summary>
	/// Holds a single float, not the sixteen elements of Unity's Matrix4x4, and identity here is
	/// just the zero value.
	/// </summary>
	public struct Matrix4x4
	{
		public float rotation;
		public static Matrix4x4 identity => new Matrix4x4 ();
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2 (x + width / 2, y + height / 2);
		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public bool Contains (Vector3 p) => Contains ((Vector2)p);
		public override string ToString () => $"({x:F0}, {y:F0}, {width:F0}, {height:F0})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black => new Color (0, 0, 0);
		public static Color white => new Color (1, 1, 1);
		public static Color red => new Color (1, 0, 0);
		public static Color green => new Color (0, 1, 0);
		public static Color yellow => new Color (1, 0.92f, 0.016f);
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min => center - size / 2;
		public Vector3 max => center + size / 2;
		public bool Intersects (Bounds b) => min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = PI / 180;
		public const float Rad2Deg = 180 / PI;
		public static readonly float Epsilon = float.Epsilon;
		public static float Clamp (float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float Atan2 (float y, float x) => (float)Math.Atan2 (y, x);
		public static float Abs (float f) => Math.Abs (f);
		public static float Sign (float f) => f >= 0 ? 1 : -1;
		/// <summary>
		/// An empty argument list throws here, whereas Unity's Mathf.Max returns 0.
		/// </summary>
		public static float Max (params float[] values) { float m = values [0]; foreach (float v in values) m = Math.Max (m, v); return m; }
		public static int RoundToInt (float f) => (int)Math.Round (f, MidpointRounding.ToEven);
		public static bool Approximately (float a, float b) => Math.Abs (b - a) < Math.Max (1e-6f * Math.Max (Math.Abs (a), Math.Abs (b)), 1.1e-44f);
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();
		/// <summary>
		/// System.Random draws a different sequence than Unity's generator, so a seed here does not
		/// reproduce Unity's values.
		/// </summary>
		public static void InitState (int seed) { generator = new System.Random (seed); }
		public static int Range (int min, int max) => max <= min ? min : generator.Next (min, max);
	}
}
