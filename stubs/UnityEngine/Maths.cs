// A stand-in for the Unity engine (not Unity's code): vectors, rotations and the maths helpers
// that the scripts use. System.Numerics does the quaternion work; angles are in degrees.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		public static int FloorToInt (float f)
		{
			return (int)Math.Floor (f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		// The maximum is excluded.
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0f, 0f, 0f); }
		}

		public float magnitude {
			get { return (float)Math.Sqrt (Dot (this, this)); }
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator / (Vector3 a, float d)
		{
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}

		internal N.Vector3 Numerics ()
		{
			return new N.Vector3 (x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0f, 0f, 0f, 1f); }
		}

		static Quaternion From (N.Quaternion q)
		{
			return new Quaternion (q.X, q.Y, q.Z, q.W);
		}

		N.Quaternion Numerics ()
		{
			return new N.Quaternion (x, y, z, w);
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			return From (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis.Numerics ()), angle * (float)Math.PI / 180f));
		}

		// The shortest rotation that turns one direction into the other.
		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection)
		{
			N.Vector3 from = N.Vector3.Normalize (fromDirection.Numerics ());
			N.Vector3 to = N.Vector3.Normalize (toDirection.Numerics ());
			float dot = N.Vector3.Dot (from, to);
			if (dot < -0.999999f) {
				N.Vector3 axis = N.Vector3.Cross (N.Vector3.UnitX, from);
				if (axis.LengthSquared () < 1e-6f) {
					axis = N.Vector3.Cross (N.Vector3.UnitY, from);
				}
				return From (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis), (float)Math.PI));
			}
			N.Vector3 c = N.Vector3.Cross (from, to);
			return From (N.Quaternion.Normalize (new N.Quaternion (c, 1f + dot)));
		}

		public void ToAngleAxis (out float angle, out Vector3 axis)
		{
			N.Quaternion q = N.Quaternion.Normalize (Numerics ());
			angle = 2f * (float)Math.Acos (Math.Clamp (q.W, -1f, 1f)) * 180f / (float)Math.PI;
			float s = (float)Math.Sqrt (Math.Max (0f, 1f - q.W * q.W));
			axis = s < 1e-6f ? new Vector3 (1f, 0f, 0f) : new Vector3 (q.X / s, q.Y / s, q.Z / s);
		}

		public static Quaternion Inverse (Quaternion rotation)
		{
			return From (N.Quaternion.Inverse (rotation.Numerics ()));
		}

		// Applies b, then a.
		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return From (a.Numerics () * b.Numerics ());
		}
	}
}
