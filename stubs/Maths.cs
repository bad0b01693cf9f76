// Stand-in for the game engine's value types and maths (namespace UnityEngine): vectors, quaternions
// in the engine's Z-X-Y Euler order, a 4x4 matrix, rects, rays and the box raycast of Physics.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;

	public Vector2 (float x, float y) { this.x = x; this.y = y; }

	public float magnitude { get { return MathF.Sqrt(x * x + y * y); } }

	public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }

	public override string ToString () { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ")"; }
}

public struct Vector3 {
	public float x, y, z;

	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 down { get { return new Vector3(0, -1, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

	/// <summary>
	/// Any index other than 0 or 1 gives z here; Unity throws for an index outside 0 to 2.
	/// </summary>
	public float this [int index] {
		get { return index == 0 ? x : index == 1 ? y : z; }
	}

	public float magnitude { get { return MathF.Sqrt(Dot(this, this)); } }
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

	public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	public static Vector3 Cross (Vector3 a, Vector3 b) {
		return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}
	public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
	public static Vector3 Reflect (Vector3 inDirection, Vector3 inNormal) {
		return inDirection - 2 * Dot(inNormal, inDirection) * inNormal;
	}

	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator * (float d, Vector3 a) { return a * d; }
	public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

	public override string ToString () { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
}

public struct Quaternion {
	public float x, y, z, w;

	public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	// The engine's order: z about the forward axis first, then x, then y.
	public static Quaternion Euler (float x, float y, float z) {
		return Axis(1, y) * Axis(0, x) * Axis(2, z);
	}

	static Quaternion Axis (int axis, float degrees) {
		float h = degrees * Mathf.Deg2Rad / 2, s = MathF.Sin(h);
		return new Quaternion(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, MathF.Cos(h));
	}

	public Vector3 eulerAngles {
		get {
			float[] m = Matrix4x4.TRS(Vector3.zero, this, Vector3.one).m;
			float ex = MathF.Asin(Mathf.Clamp(-m[6], -1, 1)), ey = MathF.Atan2(m[2], m[10]), ez = MathF.Atan2(m[4], m[5]);
			return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
		}
	}

	static float Wrap (float radians) {
		float d = radians * Mathf.Rad2Deg % 360;
		return d < 0 ? d + 360 : d;
	}

	public static Quaternion Inverse (Quaternion q) {
		float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
		return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
	}

	internal Quaternion normalized {
		get {
			float n = MathF.Sqrt(x * x + y * y + z * z + w * w);
			return n > 1e-6f ? new Quaternion(x / n, y / n, z / n, w / n) : identity;
		}
	}

	public static Quaternion LookRotation (Vector3 forward) {
		Vector3 f = forward.normalized;
		// A zero vector gives identity without any message; Unity also logs that the viewing
		// vector is zero.
		if (f.magnitude < 0.5f)
			return identity;
		Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
		if (r.magnitude < 0.5f)
			r = new Vector3(1, 0, 0);
		Vector3 u = Vector3.Cross(f, r);
		return FromBasis(r, u, f);
	}

	// The rotation whose matrix has the columns r, u and f.
	static Quaternion FromBasis (Vector3 r, Vector3 u, Vector3 f) {
		float trace = r.x + u.y + f.z;
		if (trace > 0) {
			float s = MathF.Sqrt(trace + 1) * 2;
			return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
		}
		if (r.x > u.y && r.x > f.z) {
			float s = MathF.Sqrt(1 + r.x - u.y - f.z) * 2;
			return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
		}
		if (u.y > f.z) {
			float s = MathF.Sqrt(1 + u.y - r.x - f.z) * 2;
			return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
		}
		float t = MathF.Sqrt(1 + f.z - r.x - u.y) * 2;
		return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
	}

	public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection) {
		Vector3 a = fromDirection.normalized, b = toDirection.normalized;
		float d = Vector3.Dot(a, b);
		if (a.magnitude < 0.5f || b.magnitude < 0.5f || d > 0.999999f)
			return identity;
		if (d < -0.999999f) {
			Vector3 axis = Vector3.Cross(new Vector3(1, 0, 0), a);
			if (axis.magnitude < 1e-3f)
				axis = Vector3.Cross(Vector3.up, a);
			axis = axis.normalized;
			return new Quaternion(axis.x, axis.y, axis.z, 0);
		}
		Vector3 c = Vector3.Cross(a, b);
		return new Quaternion(c.x, c.y, c.z, 1 + d).normalized;
	}

	public static Quaternion operator * (Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator * (Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}
}

public struct Matrix4x4 {
	// Row-major; a default matrix holds no array and reads as zeros.
	internal float[] m;

	float this [int row, int column] { get { return m == null ? 0 : m[row * 4 + column]; } }

	public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
		float x = q.x, y = q.y, z = q.z, w = q.w;
		return new Matrix4x4 { m = new float[] {
			(1 - 2 * (y * y + z * z)) * s.x, 2 * (x * y - w * z) * s.y, 2 * (x * z + w * y) * s.z, pos.x,
			2 * (x * y + w * z) * s.x, (1 - 2 * (x * x + z * z)) * s.y, 2 * (y * z - w * x) * s.z, pos.y,
			2 * (x * z - w * y) * s.x, 2 * (y * z + w * x) * s.y, (1 - 2 * (x * x + y * y)) * s.z, pos.z,
			0, 0, 0, 1 } };
	}

	// Gauss-Jordan elimination; a singular matrix gives the zero matrix.
	public Matrix4x4 inverse {
		get {
			float[] a = new float[16], r = new float[16];
			for (int i = 0; i < 16; i++) {
				a[i] = this[i / 4, i % 4];
				r[i] = i % 5 == 0 ? 1 : 0;
			}
			for (int c = 0; c < 4; c++) {
				int p = c;
				for (int i = c + 1; i < 4; i++)
					if (MathF.Abs(a[i * 4 + c]) > MathF.Abs(a[p * 4 + c]))
						p = i;
				if (MathF.Abs(a[p * 4 + c]) < 1e-12f)
					return new Matrix4x4 { m = new float[16] };
				for (int k = 0; k < 4; k++) {
					(a[c * 4 + k], a[p * 4 + k]) = (a[p * 4 + k], a[c * 4 + k]);
					(r[c * 4 + k], r[p * 4 + k]) = (r[p * 4 + k], r[c * 4 + k]);
				}
				float d = a[c * 4 + c];
				for (int k = 0; k < 4; k++) {
					a[c * 4 + k] /= d;
					r[c * 4 + k] /= d;
				}
				for (int i = 0; i < 4; i++) {
					float f = a[i * 4 + c];
					if (i == c || f == 0)
						continue;
					for (int k = 0; k < 4; k++) {
						a[i * 4 + k] -= f * a[c * 4 + k];
						r[i * 4 + k] -= f * r[c * 4 + k];
					}
				}
			}
			return new Matrix4x4 { m = r };
		}
	}

	public Vector3 MultiplyVector (Vector3 v) {
		return new Vector3(
			this[0, 0] * v.x + this[0, 1] * v.y + this[0, 2] * v.z,
			this[1, 0] * v.x + this[1, 1] * v.y + this[1, 2] * v.z,
			this[2, 0] * v.x + this[2, 1] * v.y + this[2, 2] * v.z);
	}
}

public static class Mathf {
	public const float PI = MathF.PI;
	public const float Deg2Rad = PI / 180;
	public const float Rad2Deg = 180 / PI;

	public static float Abs (float f) { return MathF.Abs(f); }
	public static float Sin (float f) { return MathF.Sin(f); }
	public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	// As in the engine, zero counts as positive.
	public static float Sign (float f) { return f >= 0 ? 1 : -1; }
}

public static class Random {
	static readonly System.Random generator = new System.Random();

	public static int Range (int min, int max) { return max > min ? generator.Next(min, max) : min; }
}

public struct Rect {
	public float x, y, width, height;

	public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

	public bool Contains (Vector2 point) {
		return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	/// <summary>
	/// The format is x,y widthxheight with fractions cut off; Unity prints named fields instead.
	/// </summary>
	public override string ToString () { return "(" + (int)x + "," + (int)y + " " + (int)width + "x" + (int)height + ")"; }
}

public struct Color {
	public float r, g, b, a;

	public static Color red { get { return new Color { r = 1, a = 1 }; } }
	public static Color green { get { return new Color { g = 1, a = 1 }; } }
}

public struct Ray {
	public Vector3 origin, direction;

	public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct RaycastHit {
	public Vector3 point, normal;
	public float distance;
	public Collider collider;

	/// <summary>
	/// With no hit the collider is null, so this throws; Unity gives null.
	/// </summary>
	public Transform transform { get { return collider.transform; } }
}

public static class Physics {
	public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
		return Raycast(ray.origin, ray.direction, out hitInfo);
	}

	// Every enabled collider of an active object is a box: its transform's position, rotation and
	// scale. A ray that starts inside a box does not hit it.
	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
		hitInfo = default(RaycastHit);
		Vector3 dir = direction.normalized;
		float best = float.PositiveInfinity;
		foreach (GameObject o in Engine.objects) {
			if (!o.activeInHierarchy)
				continue;
			foreach (Component c in o.components) {
				Collider box = c as Collider;
				if (box == null || !box.enabled)
					continue;
				Transform t = o.transform;
				Quaternion back = Quaternion.Inverse(t.rotation);
				Vector3 p = back * (origin - t.position), d = back * dir;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int face = 0;
				bool miss = false;
				for (int i = 0; i < 3; i++) {
					float h = t.localScale[i] / 2;
					if (MathF.Abs(d[i]) < 1e-9f) {
						miss |= MathF.Abs(p[i]) > h;
						continue;
					}
					float a = (-h - p[i]) / d[i], b = (h - p[i]) / d[i];
					if (a > b)
						(a, b) = (b, a);
					if (a > near) {
						near = a;
						face = d[i] > 0 ? -(i + 1) : i + 1;
					}
					far = MathF.Min(far, b);
				}
				if (miss || near > far || near < 0 || near >= best)
					continue;
				best = near;
				Vector3 normal = new Vector3(MathF.Abs(face) == 1 ? 1 : 0, MathF.Abs(face) == 2 ? 1 : 0, MathF.Abs(face) == 3 ? 1 : 0) * MathF.Sign(face);
				hitInfo = new RaycastHit { point = origin + dir * near, normal = t.rotation * normal, distance = near, collider = box };
			}
		}
		return hitInfo.collider != null;
	}
}

public static class Debug {
	/// <summary>
	/// Draws nothing; Unity draws the line in the editor's Scene view.
	/// </summary>
	public static void DrawLine (Vector3 start, Vector3 end, Color color) {}
	public static void DrawRay (Vector3 start, Vector3 dir, Color color) {}
}
}
