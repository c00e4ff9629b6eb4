// Stand-in for Unity's UnityEngine.Quaternion (engine not available here): a rotation, made from and
// turned back into Euler angles in Unity's order (z, then x, then y).
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0f, 0f, 0f, 1f); }
		}

		public static Quaternion Euler(Vector3 angles)
		{
			return Axis(0f, angles.y, 0f) * Axis(angles.x, 0f, 0f) * Axis(0f, 0f, angles.z);
		}

		public Vector3 eulerAngles
		{
			get
			{
				double sinX = Math.Clamp(2.0 * (w * x - y * z), -1.0, 1.0);
				double ax = Math.Asin(sinX);
				double ay = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
				double az = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
			return new Vector3(p.x, p.y, p.z);
		}

		/// <summary>A rotation about one axis (only one of the angles is non-zero).</summary>
		private static Quaternion Axis(float ax, float ay, float az)
		{
			double half = (ax + ay + az) * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax != 0f ? s : 0f, ay != 0f ? s : 0f, az != 0f ? s : 0f, (float)Math.Cos(half));
		}

		/// <summary>Radians to degrees in [0, 360), rounded off to hide float noise.</summary>
		private static float Degrees(double radians)
		{
			double degrees = Math.Round(radians * 180.0 / Math.PI, 4);
			return (float)(degrees < 0 ? degrees + 360.0 : degrees);
		}
	}
}
