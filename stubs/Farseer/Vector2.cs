// Stand-in for XNA's Microsoft.Xna.Framework.Vector2: the 2D vector the Farseer stand-in works in.
using System;

namespace Microsoft.Xna.Framework {

	public struct Vector2 {

		public float X;
		public float Y;

		public Vector2(float x, float y) {
			X = x;
			Y = y;
		}

		public static Vector2 Zero {
			get { return new Vector2(0f, 0f); }
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.X + b.X, a.Y + b.Y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) {
			return new Vector2(a.X - b.X, a.Y - b.Y);
		}

		/// <summary>
		/// XNA's Vector2 also multiplies a vector by a float and a vector by a vector; this stub
		/// has only float times vector.
		/// </summary>
		public static Vector2 operator *(float s, Vector2 v) {
			return new Vector2(s * v.X, s * v.Y);
		}

		public static bool operator ==(Vector2 a, Vector2 b) {
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(Vector2 a, Vector2 b) {
			return !(a == b);
		}

		public override bool Equals(object obj) {
			return obj is Vector2 && this == (Vector2)obj;
		}

		public override int GetHashCode() {
			return HashCode.Combine(X, Y);
		}
	}
}
