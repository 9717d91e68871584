// Stand-in for Unity's value types (Vector2, Vector3, Quaternion, Color, Rect, Mathf, Touch and the enums
// the scripts name). Not Unity's code.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		/// <summary>
		/// Only the scalar-first order is defined, while Unity also accepts the vector first.
		/// </summary>
		public static Vector2 operator * (float d, Vector2 a) { return new Vector2 (d * a.x, d * a.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one {
			get { return new Vector3 (1, 1, 1); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (float d, Vector3 a) { return new Vector3 (d * a.x, d * a.y, d * a.z); }
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		static Quaternion Axis (float degrees, float ax, float ay, float az) {
			double h = degrees * Math.PI / 360;
			float s = (float)Math.Sin (h);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (h));
		}

		// Unity's order: z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public Vector3 eulerAngles {
			get {
				double sx = 2 * (w * x - y * z);
				sx = Math.Max (-1, Math.Min (1, sx));
				double ex = Math.Asin (sx);
				double ey = Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians) {
			double d = radians * 180 / Math.PI % 360;
			return (float)(d < 0 ? d + 360 : d);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Clamp (float value, float min, float max) { return Math.Max (min, Math.Min (max, value)); }
		public static float Clamp01 (float value) { return Clamp (value, 0, 1); }
		public static float Pow (float f, float p) { return (float)Math.Pow (f, p); }
	}

	/// <summary>
	/// Holds just two keys, where Unity's KeyCode lists every key.
	/// </summary>
	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	/// <summary>
	/// Holds only position and phase, while Unity's Touch also carries fields such as fingerId and
	/// deltaPosition.
	/// </summary>
	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}
}
