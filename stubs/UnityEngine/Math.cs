// Stands in for the Unity engine, which can't run here: its vectors, rotations and Mathf, with only
// the members that the scripts call.
using System.Globalization;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public static Vector2 up { get { return new Vector2 (0f, 1f); } }
		public static Vector2 right { get { return new Vector2 (1f, 0f); } }

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator - (Vector2 v) {
			return new Vector2 (-v.x, -v.y);
		}

		public static Vector2 operator * (Vector2 v, float f) {
			return new Vector2 (v.x * f, v.y * f);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 v, float f) {
			return new Vector3 (v.x * f, v.y * f, v.z * f);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }

		/// <summary>Degrees about z, then x, then y, as Unity turns.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			const float rad = (float)System.Math.PI / 180f;
			return From (System.Numerics.Quaternion.CreateFromYawPitchRoll (y * rad, x * rad, z * rad));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return From (new System.Numerics.Quaternion (a.x, a.y, a.z, a.w) * new System.Numerics.Quaternion (b.x, b.y, b.z, b.w));
		}

		static Quaternion From (System.Numerics.Quaternion q) {
			return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		}
	}

	public static class Mathf {
		public static int Clamp (int value, int min, int max) {
			return value < min ? min : value > max ? max : value;
		}
	}
}
