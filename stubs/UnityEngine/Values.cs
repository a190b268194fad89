// A stand-in for the Unity engine: its value types, maths, time, input, log and screen, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		/// <summary>
		/// A zero vector gives NaN components here, unlike Unity, which returns a zero vector when
		/// the magnitude is tiny.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// Keeps the Euler angles it was made from, each in 0..360.
	public struct Quaternion {
		private Vector3 angles;

		public Vector3 eulerAngles { get { return angles; } }

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { angles = new Vector3(wrap(x), wrap(y), wrap(z)) };
		}

		private static float wrap(float angle) {
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 1, 0); } }

		public static Color Lerp(Color a, Color b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		// The name of a named colour, so that a reader of the drawn lines sees "red" rather than numbers.
		public override string ToString() {
			foreach (var (name, color) in new[] { ("red", red), ("white", white), ("green", green), ("blue", blue), ("yellow", yellow) }) {
				if (color.Equals(this)) return name;
			}
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class Random {
		private static System.Random random = new System.Random();

		// The upper bound is left out.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1024 by 768, unlike Unity, where these give the current window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum KeyCode { Space }

	public static class Input {
		internal static HashSet<KeyCode> released = new HashSet<KeyCode>(), pending = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }

		/// <summary>
		/// An axis that was never set gives 0 here, unlike Unity, which throws for an axis missing
		/// from its input settings. There is also none of Unity's smoothing: the host's value is
		/// returned as it was set.
		/// </summary>
		public static float GetAxis(string axisName) {
			axes.TryGetValue(axisName, out float value);
			return value;
		}

		// The host's side: a key that is released on the next frame, an axis held at a value.
		public static void ReleaseKey(KeyCode key) { pending.Add(key); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
	}
}
