// Stand-in for the Unity engine, which no registry serves: its vector and rotation maths, done for
// real in the engine's left-handed axes and its z, x, y order of Euler angles.
namespace UnityEngine;

public struct Vector3 {

	public float x;
	public float y;
	public float z;

	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
	public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
	public static Vector3 down { get { return new Vector3 (0, -1, 0); } }

	public static Vector3 operator + (Vector3 a, Vector3 b) {
		return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3 operator - (Vector3 a, Vector3 b) {
		return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static Vector3 operator * (Vector3 a, float d) {
		return new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public override string ToString () {
		return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}

public struct Quaternion {

	public float x;
	public float y;
	public float z;
	public float w;

	public Quaternion (float x, float y, float z, float w) {
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	internal Quaternion normalized {
		get {
			float n = (float)Math.Sqrt (x * x + y * y + z * z + w * w);
			return new Quaternion (x / n, y / n, z / n, w / n);
		}
	}

	/// <summary>
	/// Turns z degrees around z, then x around x, then y around y.
	/// </summary>
	public static Quaternion Euler (float x, float y, float z) {
		float h = Mathf.Deg2Rad / 2;
		return new Quaternion (0, (float)Math.Sin (y * h), 0, (float)Math.Cos (y * h))
			* new Quaternion ((float)Math.Sin (x * h), 0, 0, (float)Math.Cos (x * h))
			* new Quaternion (0, 0, (float)Math.Sin (z * h), (float)Math.Cos (z * h));
	}

	/// <summary>
	/// The angles that Euler turns back into this rotation, each in degrees from 0 to 360.
	/// </summary>
	public Vector3 eulerAngles {
		get {
			double ex = Math.Asin (Math.Clamp (-2 * (y * z - w * x), -1, 1));
			if (Math.Abs (ex) > 1.57) {
				// Pointing straight up or down, z and y turn about the same axis: y takes it all.
				return new Vector3 (Degrees (ex), Degrees (Math.Atan2 (2 * (w * y - x * z), 1 - 2 * (y * y + z * z))), 0);
			}
			double ey = Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
			double ez = Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
			return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
		}
	}

	static float Degrees (double radians) {
		return ((float)(radians * Mathf.Rad2Deg) + 360) % 360;
	}

	public static Quaternion operator * (Quaternion a, Quaternion b) {
		return new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator * (Quaternion q, Vector3 v) {
		Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
		return new Vector3 (r.x, r.y, r.z);
	}

	public override string ToString () {
		return eulerAngles.ToString ();
	}
}

public static class Mathf {

	public const float Deg2Rad = (float)Math.PI / 180;
	public const float Rad2Deg = 180 / (float)Math.PI;

	/// <summary>
	/// Rounds half to even, as Math.Round.
	/// </summary>
	public static float Round (float f) {
		return (float)Math.Round (f);
	}

	public static float Lerp (float a, float b, float t) {
		return a + (b - a) * Math.Clamp (t, 0, 1);
	}

	/// <summary>
	/// Lerp along the shorter way round the circle.
	/// </summary>
	public static float LerpAngle (float a, float b, float t) {
		float delta = ((b - a) % 360 + 360) % 360;
		if (delta > 180) {
			delta -= 360;
		}
		return a + delta * Math.Clamp (t, 0, 1);
	}
}

public static class Random {

	static System.Random generator = new System.Random ();

	/// <summary>
	/// A whole number from min up to max, max excluded.
	/// </summary>
	public static int Range (int min, int max) {
		return generator.Next (min, max);
	}
}

public struct Rect {

	public float x;
	public float y;
	public float width;
	public float height;

	public Rect (float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public bool Contains (Vector3 point) {
		return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public override string ToString () {
		return string.Format ("({0}, {1}, {2}, {3})", x, y, width, height);
	}
}

public struct Color {

	public float r;
	public float g;
	public float b;
	public float a;

	public Color (float r, float g, float b, float a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}
}
