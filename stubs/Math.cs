// Stand-in for the engine's maths types that the scripts use: Vector3, Vector2, Quaternion (kept as
// Euler angles in degrees), Mathf and Random.
using System;

namespace UnityEngine {
	/// <summary>
	/// Compares exactly with ==, where Unity's Vector3 == treats vectors closer than about 1e-5 as
	/// equal.
	/// </summary>
	public record struct Vector3 (float x, float y, float z) {
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;

		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public record struct Vector2 (float x, float y) {
		public static Vector2 zero => default;

		public override string ToString () => $"({x:0.00}, {y:0.00})";
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity => default;

		public static Quaternion Euler (Vector3 euler) => new Quaternion { eulerAngles = euler };

		public override string ToString () => eulerAngles.ToString ();
	}

	public static class Mathf {
		public static int Clamp (int value, int min, int max) => Math.Clamp (value, min, max);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);
	}
}
