// Stand-in for the Unity engine (not Unity): vector, rotation and rectangle math, with only the members that
// the game's scripts call. Rotations follow Unity's conventions: Euler turns about z, then x, then y.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public float sqrMagnitude => x * x + y * y + z * z;

		public Vector3 normalized
		{
			get
			{
				Vector3 v = this;
				v.Normalize();
				return v;
			}
		}

		public void Normalize()
		{
			float magnitude = MathF.Sqrt(sqrMagnitude);
			this = magnitude > 1e-5f ? this / magnitude : zero;
		}

		/// <summary>
		/// Internal in this stub, while Unity's Vector3.Cross is public.
		/// </summary>
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static Quaternion Euler(float x, float y, float z) => Turn(y, 0f, 1f, 0f) * Turn(x, 1f, 0f, 0f) * Turn(z, 0f, 0f, 1f);

		static Quaternion Turn(float degrees, float ax, float ay, float az)
		{
			float half = degrees * MathF.PI / 360f, sin = MathF.Sin(half);
			return new Quaternion(ax * sin, ay * sin, az * sin, MathF.Cos(half));
		}

		/// <summary>
		/// Faces forward with the world's up kept up.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler(Degrees(MathF.Asin(-f.y)), Degrees(MathF.Atan2(f.x, f.z)), 0f);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0f ? -1f : 1f;
			float angle = MathF.Acos(Math.Min(1f, dot * sign)), wa = 1f - t, wb = t;
			if (angle > 1e-3f)
			{
				wa = MathF.Sin(wa * angle) / MathF.Sin(angle);
				wb = MathF.Sin(wb * angle) / MathF.Sin(angle);
			}
			wb *= sign;
			Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		}

		/// <summary>
		/// The angles in degrees, from 0 to 360, that Euler turns back into this rotation.
		/// </summary>
		public Vector3 eulerAngles => new Vector3(
			Degrees(MathF.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f))),
			Degrees(MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y))),
			Degrees(MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z))));

		static float Degrees(float radians) => (radians * 180f / MathF.PI + 360f) % 360f;

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		/// <summary>
		/// Lerps the short way round the circle.
		/// </summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360f + 360f) % 360f;
			if (delta > 180f)
				delta -= 360f;
			return a + delta * Math.Clamp(t, 0f, 1f);
		}

		public static int FloorToInt(float f) => (int)MathF.Floor(f);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static Rect MinMaxRect(float xmin, float ymin, float xmax, float ymax) => new Rect(xmin, ymin, xmax - xmin, ymax - ymin);

		/// <summary>
		/// Takes the point as two floats, where Unity's Rect.Contains takes a Vector2 or Vector3.
		/// The edges are tested as in Unity: the left and top edges are inside, the right and
		/// bottom ones are not.
		/// </summary>
		public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
	}
}
