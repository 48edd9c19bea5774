// Stand-in for the Unity engine: vectors, rotations, colours and rectangles.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	// Keeps its Euler angles in degrees.
	public struct Quaternion {
		public Vector3 eulerAngles;
		/// <summary>
		/// A default Quaternion here holds zero angles and so is the identity; in Unity the default
		/// is all zeros, which is not the identity rotation.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }

		// Turns a vector by z, then x, then y.
		internal Vector3 Turn(Vector3 v) {
			float r = MathF.PI / 180;
			float sz = MathF.Sin(eulerAngles.z * r), cz = MathF.Cos(eulerAngles.z * r);
			v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
			float sx = MathF.Sin(eulerAngles.x * r), cx = MathF.Cos(eulerAngles.x * r);
			v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
			float sy = MathF.Sin(eulerAngles.y * r), cy = MathF.Cos(eulerAngles.y * r);
			return new Vector3(v.x * cy + v.z * sy, v.y, v.z * cy - v.x * sy);
		}
	}

	public struct Color {
		public float a;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
