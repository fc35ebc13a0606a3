// Stand-in for UnityEngine's math types (Unity can't be had here): only what the scripts call.
// System.Numerics does the work; its quaternion and matrix formulas give Unity's numbers.
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal Num.Vector3 N => new Num.Vector3(x, y, z);
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		/// <summary>
		/// A zero vector turns into NaNs here, unlike Unity, which sets a vector too small to
		/// normalize to zero.
		/// </summary>
		public void Normalize() { this = new Vector3(Num.Vector3.Normalize(N)); }
		public static float Dot(Vector3 a, Vector3 b) => Num.Vector3.Dot(a.N, b.N);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.N - b.N);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.N);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.N * f);
		public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.N / f);
		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Vector4(Num.Vector4 v) : this(v.X, v.Y, v.Z, v.W) { }
		internal Num.Vector4 N => new Num.Vector4(x, y, z, w);
		public static implicit operator Vector4(Vector3 v) => new Vector4(v.x, v.y, v.z, 0);
		public static float Dot(Vector4 a, Vector4 b) => Num.Vector4.Dot(a.N, b.N);
		public static Vector4 operator *(Vector4 a, float f) => new Vector4(a.N * f);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Quaternion(Num.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }
		internal Num.Quaternion N => new Num.Quaternion(x, y, z, w);
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public static Quaternion Euler(Vector3 e) => new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad));
		public static Quaternion AngleAxis(float degrees, Vector3 axis) => new Quaternion(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.N), degrees * Mathf.Deg2Rad));
		public static Quaternion Inverse(Quaternion q) => new Quaternion(Num.Quaternion.Inverse(q.N));

		/// <summary>The rotation whose forward is the given direction and whose up leans to world up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			// A zero or vertical forward gives NaNs here, while Unity returns identity for a zero
			// forward.
			Num.Vector3 z = Num.Vector3.Normalize(forward.N);
			Num.Vector3 x = Num.Vector3.Normalize(Num.Vector3.Cross(Num.Vector3.UnitY, z));
			Num.Vector3 y = Num.Vector3.Cross(z, x);
			return new Quaternion(Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.N * b.N);
		public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(Num.Vector3.Transform(v.N, q.N));
	}

	/// <summary>Unity's layout: m[row, column], and this[i] is column-major (i = row + 4 * column).</summary>
	public struct Matrix4x4
	{
		private Num.Matrix4x4 m;
		public float this[int i] { get => m[i % 4, i / 4]; set => m[i % 4, i / 4] = value; }
		public static Matrix4x4 identity => new Matrix4x4 { m = Num.Matrix4x4.Identity };

		public Matrix4x4 inverse
		{
			get { Num.Matrix4x4.Invert(m, out Num.Matrix4x4 r); return new Matrix4x4 { m = r }; }
		}

		public static Vector4 operator *(Matrix4x4 a, Vector4 v) => new Vector4(Num.Vector4.Transform(v.N, Num.Matrix4x4.Transpose(a.m)));

		public Vector3 MultiplyPoint(Vector3 p)
		{
			Vector4 r = this * new Vector4(p.x, p.y, p.z, 1);
			return new Vector3(r.x / r.w, r.y / r.w, r.z / r.w);
		}

		public Vector3 MultiplyVector(Vector3 v)
		{
			Vector4 r = this * (Vector4)v;
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)System.Math.PI / 180f;
		public static float Sign(float f) => f >= 0f ? 1f : -1f;

		/// <summary>Critically damped spring toward target; velocity carries over between calls.</summary>
		public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime)
		{
			// Unlike Unity's, this has no maxSpeed limit, no floor of 0.0001 on smoothTime and
			// nothing that stops the result passing target, so a zero smoothTime gives NaN.
			float dt = Time.deltaTime;
			float omega = 2f / smoothTime;
			float k = omega * dt;
			float decay = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
			float change = current - target;
			float temp = (velocity + omega * change) * dt;
			velocity = (velocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}
}
