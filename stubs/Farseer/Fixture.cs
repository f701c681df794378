// Stand-in for Farseer Physics (FarseerPhysics.Dynamics.Fixture, OnCollisionEventHandler, Contacts.Contact): a shape on a body and the collision callback.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics.Contacts;

namespace FarseerPhysics.Dynamics {

	/// <summary>
	/// Called when two fixtures begin to touch; returning false cancels the response for this contact.
	/// </summary>
	public delegate bool OnCollisionEventHandler(Fixture fixtureA, Fixture fixtureB, Contact contact);

	/// <summary>
	/// A circle (Radius, local Center) or a polygon (local Points, handled as its bounding box).
	/// </summary>
	public class Fixture {

		public OnCollisionEventHandler OnCollision;

		internal readonly bool IsCircle;
		internal readonly Vector2 Center;
		internal readonly float Radius;
		internal readonly Vertices Points;
		internal readonly float Area;
		internal readonly float Density;

		internal Fixture(Body body, float density, Vector2 center, float radius, Vertices points) {
			Body = body;
			Density = density;
			Friction = 0.2f;
			if (points == null) {
				IsCircle = true;
				Center = center;
				Radius = radius;
				Area = (float)Math.PI * radius * radius;
			}
			else {
				Points = points;
				float twiceArea = 0f;
				for (int i = 0; i < points.Count; i++) {
					Vector2 p = points[i];
					Vector2 q = points[(i + 1) % points.Count];
					twiceArea += p.X * q.Y - q.X * p.Y;
				}
				Area = Math.Abs(twiceArea) * 0.5f;
			}
		}

		public Body Body { get; private set; }
		public bool IsSensor { get; set; }
		public float Restitution { get; set; }
		public float Friction { get; set; }
		public object UserData { get; set; }

		/// <summary>
		/// Calls every subscriber; the answer is false if any of them says false.
		/// </summary>
		internal bool Notify(Fixture other, Contact contact) {
			if (OnCollision == null) return true;
			bool answer = true;
			foreach (Delegate d in OnCollision.GetInvocationList()) {
				if (!((OnCollisionEventHandler)d)(this, other, contact)) answer = false;
			}
			return answer;
		}

		internal Vector2 WorldCenter() {
			return Body.Position + Body.Rotate(Center);
		}

		/// <summary>
		/// Axis-aligned bounds of the (rotated) polygon in world space.
		/// </summary>
		internal void WorldBounds(out Vector2 min, out Vector2 max) {
			min = new Vector2(float.MaxValue, float.MaxValue);
			max = new Vector2(float.MinValue, float.MinValue);
			foreach (Vector2 local in Points) {
				Vector2 p = Body.Position + Body.Rotate(local);
				min = new Vector2(Math.Min(min.X, p.X), Math.Min(min.Y, p.Y));
				max = new Vector2(Math.Max(max.X, p.X), Math.Max(max.Y, p.Y));
			}
			if (Points.Count == 0) min = max = Body.Position;
		}
	}
}

namespace FarseerPhysics.Dynamics.Contacts {

	/// <summary>
	/// One touching pair of fixtures; the game only passes it on.
	/// </summary>
	public class Contact {

		internal bool Enabled;
		internal int Stamp;
	}
}
