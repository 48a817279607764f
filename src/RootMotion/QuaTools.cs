/*
 * Quaternion helpers: one gives a from-to rotation re-expressed around a chosen axis, and two
 * convert rotations between local axis frames.
 */
using UnityEngine;

namespace RootMotion {

	// Tools for Quaternions
	public static class QuaTools {

		// Gets axis-angle rotation from one direction to another.
		public static Quaternion FromToAroundAxis(Vector3 fromDirection, Vector3 toDirection, Vector3 axis) {
			Quaternion f = Quaternion.FromToRotation(fromDirection, toDirection);
			float d = 0f;
			Vector3 v = Vector3.zero;
			f.ToAngleAxis(out d, out v);

			// The angle keeps the rotation's magnitude; its sign flips when the rotation's own
			// axis points away from the given axis.
			float dot = Vector3.Dot(v, axis);
			if (dot < 0f) d = -d;

			return Quaternion.AngleAxis(d, axis);
		}

		public static Quaternion GetAxisConvert(Quaternion localSpace, Quaternion rotation) {
			Quaternion f = Quaternion.Inverse(localSpace) * rotation;
			return Quaternion.Inverse(f);
		}

		public static Quaternion ConvertAxis(Quaternion rotation, Quaternion axisConvert) {
			return rotation * axisConvert;
		}
	}
}
