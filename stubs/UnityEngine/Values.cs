// Stand-in for the Unity engine, not Unity's code: vectors, colours, maths, random numbers and the frame time.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero { get { return new Vector2(); } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1 / magnitude) : zero; } }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta){
			Vector3 delta = target - current;
			float distance = delta.magnitude;
			if(distance <= maxDistanceDelta || distance == 0){
				return target;
			}
			return current + delta * (maxDistanceDelta / distance);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		// Equal when closer than Unity's tolerance.
		public static bool operator ==(Vector3 a, Vector3 b){ return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b){ return !(a == b); }
		public override bool Equals(object other){ return other is Vector3 v && this == v; }
		public override int GetHashCode(){ return HashCode.Combine(x, y, z); }
	}

	// Keeps the Euler angles it was given.
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(Vector3 euler){ return new Quaternion { eulerAngles = euler }; }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180;
		public static float Sin(float f){ return (float)Math.Sin(f); }
		public static float Cos(float f){ return (float)Math.Cos(f); }
		public static float Abs(float f){ return Math.Abs(f); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max){ return max <= min ? min : random.Next(min, max); }
		/// <summary>
		/// This float Range never returns max, since NextDouble stays below 1, unlike Unity, where
		/// the float overload can return both min and max.
		/// </summary>
		public static float Range(float min, float max){ return min + (float)random.NextDouble() * (max - min); }
	}

	/// <summary>
	/// deltaTime is fixed at 0.02 seconds in this stub, unlike Unity, which reports the measured
	/// duration of the last frame.
	/// </summary>
	public static class Time {
		// One frame of the host's loop.
		public static float deltaTime { get { return 0.02f; } }
	}
}
