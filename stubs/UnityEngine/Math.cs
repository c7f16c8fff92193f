// Stand-in for the Unity engine's maths types, with Unity's conventions (left-handed, y up, z
// forward, Euler angles in degrees applied z, then x, then y); rotations hand on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		internal N.Vector3 Numerics { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.Numerics + b.Numerics); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.Numerics - b.Numerics); }
		public static Vector3 operator -(Vector3 a) { return From(-a.Numerics); }
		public static Vector3 operator *(Vector3 a, float d) { return From(a.Numerics * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		public static float Distance(Vector3 a, Vector3 b) { return N.Vector3.Distance(a.Numerics, b.Numerics); }

		public override string ToString() { return $"({x:F1}, {y:F1}, {z:F1})"; }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		private N.Quaternion Numerics { get { return new N.Quaternion(x, y, z, w); } }
		private static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

		public static Quaternion Euler(float x, float y, float z) {
			return From(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		public Vector3 eulerAngles {
			get {
				N.Matrix4x4 m = N.Matrix4x4.CreateFromQuaternion(Numerics);
				float ex = MathF.Asin(Math.Clamp(-m.M32, -1, 1)), ey = MathF.Atan2(m.M31, m.M33), ez = MathF.Atan2(m.M12, m.M22);
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		private static float Degrees(float radians) { return (radians * Mathf.Rad2Deg % 360 + 360) % 360; }

		/// <summary>The rotation whose forward (z) is the given direction, with y kept toward world up.</summary>
		public static Quaternion LookRotation(Vector3 forward) {
			// A zero direction normalizes to NaN here, so the returned rotation is NaN, where
			// Unity returns the identity rotation.
			N.Vector3 z = N.Vector3.Normalize(forward.Numerics);
			N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
			N.Vector3 y = N.Vector3.Cross(z, x);
			return From(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			return From(N.Quaternion.Slerp(a.Numerics, b.Numerics, Mathf.Clamp01(t)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.Numerics * b.Numerics); }

		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.Numerics, q.Numerics)); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }

		/// <summary>
		/// Prints the components unformatted, so green reads RGBA(0, 1, 0, 1), where Unity prints
		/// three decimals for each.
		/// </summary>
		public override string ToString() { return $"RGBA({r}, {g}, {b}, {a})"; }
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

		public static float Clamp01(float t) { return Math.Clamp(t, 0, 1); }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }

		/// <summary>Both ends are included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1)); }
	}
}
