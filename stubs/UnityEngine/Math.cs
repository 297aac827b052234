// Stand-in for Unity's UnityEngine math types (Vector2, Vector3, Quaternion, Mathf, Random, Color):
// the members that the game's scripts call. System.Numerics does the rotation math; Euler angles
// are degrees, applied Z, then X, then Y.
using System;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0f, 0f);

		public static float Distance(Vector2 a, Vector2 b) => Num.Vector2.Distance(new Num.Vector2(a.x, a.y), new Num.Vector2(b.x, b.y));

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###})");
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public float magnitude => N.Length();

		internal Num.Vector3 N => new Num.Vector3(x, y, z);
		internal static Vector3 From(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.N - b.N);
		public static Vector3 operator *(Vector3 a, float d) => From(a.N * d);

		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) =>
			new Vector3(Mathf.SmoothDamp(current.x, target.x, ref currentVelocity.x, smoothTime),
				Mathf.SmoothDamp(current.y, target.y, ref currentVelocity.y, smoothTime),
				Mathf.SmoothDamp(current.z, target.z, ref currentVelocity.z, smoothTime));

		public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity => From(Num.Quaternion.Identity);

		internal Num.Quaternion N => new Num.Quaternion(x, y, z, w);
		internal static Quaternion From(Num.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

		public static Quaternion Euler(float x, float y, float z) =>
			From(Num.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180f, x * MathF.PI / 180f, z * MathF.PI / 180f));

		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		/// The rotation whose z axis points along forward, with y as near to up as it can be.
		public static Quaternion LookRotation(Vector3 forward)
		{
			Num.Vector3 z = Num.Vector3.Normalize(forward.N);
			Num.Vector3 x = Num.Vector3.Normalize(Num.Vector3.Cross(Num.Vector3.UnitY, z));
			if (float.IsNaN(x.X)) x = Num.Vector3.UnitX;
			Num.Vector3 y = Num.Vector3.Cross(z, x);
			return From(Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => From(Num.Quaternion.Slerp(a.N, b.N, Mathf.Clamp01(t)));

		public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.N * b.N);

		public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})");
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);

		/// Moves toward target as a critically damped spring that settles in about smoothTime,
		/// over this frame's Time.deltaTime.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float omega = 2f / Math.Max(0.0001f, smoothTime), t = Time.deltaTime, decay = MathF.Exp(-omega * t);
			float change = current - target, drive = currentVelocity + omega * change;
			currentVelocity = (currentVelocity - omega * drive * t) * decay;
			return target + (change + drive * t) * decay;
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// Both ends can be returned.
		public static float Range(float min, float max) => min + (max - min) * (float)(source.Next() / (double)(int.MaxValue - 1));

		/// max is never returned.
		public static int Range(int min, int max) => min < max ? source.Next(min, max) : min;
	}

	public struct Color
	{
		public float r, g, b, a;

		Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

		public static Color white => new Color(1f, 1f, 1f);
		public static Color red => new Color(1f, 0f, 0f);
		public static Color green => new Color(0f, 1f, 0f);
		public static Color blue => new Color(0f, 0f, 1f);
		public static Color yellow => new Color(1f, 1f, 0f);
		public static Color cyan => new Color(0f, 1f, 1f);
		public static Color magenta => new Color(1f, 0f, 1f);

		public override string ToString() => FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
	}
}
