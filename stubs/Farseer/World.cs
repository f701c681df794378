// Stand-in for Farseer Physics (FarseerPhysics.Dynamics): a small working 2D world for FWorld/FCube/FSphere/FPolygon.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics.Contacts;

namespace FarseerPhysics.Dynamics {

	public enum BodyType {
		Static,
		Kinematic,
		Dynamic
	}

	/// <summary>
	/// Holds the bodies, moves them each Step and answers the overlaps between their fixtures.
	/// </summary>
	public class World {

		// A touching pair stays one contact until it is this far apart, so a body resting on
		// another is not reported again every step.
		const float Slop = 0.01f;
		// Approach speeds below this do not bounce, so resting bodies settle.
		const float RestitutionThreshold = 0.5f;

		readonly List<Body> _bodies = new List<Body>();
		readonly Dictionary<(Fixture, Fixture), Contact> _contacts = new Dictionary<(Fixture, Fixture), Contact>();
		int _stamp;

		public World(Vector2 gravity) {
			Gravity = gravity;
		}

		public Vector2 Gravity { get; set; }

		/// <summary>
		/// A new static body at the origin; the GameObject is only kept as its UserData.
		/// </summary>
		public Body CreateBody(UnityEngine.GameObject gameObject) {
			Body body = new Body(this);
			body.UserData = gameObject;
			_bodies.Add(body);
			return body;
		}

		public void RemoveBody(Body body) {
			if (body == null || !_bodies.Remove(body)) return;
			body.World = null;
			List<(Fixture, Fixture)> gone = new List<(Fixture, Fixture)>();
			foreach (KeyValuePair<(Fixture, Fixture), Contact> pair in _contacts) {
				if (pair.Key.Item1.Body == body || pair.Key.Item2.Body == body) gone.Add(pair.Key);
			}
			foreach ((Fixture, Fixture) key in gone) _contacts.Remove(key);
		}

		public void Step(float dt) {
			if (dt <= 0f) return;
			Body[] bodies = _bodies.ToArray();
			foreach (Body body in bodies) {
				if (body.Active) body.Integrate(dt, Gravity);
			}
			Collide(bodies);
		}

		void Collide(Body[] bodies) {
			_stamp++;
			for (int i = 0; i < bodies.Length; i++) {
				for (int j = i + 1; j < bodies.Length; j++) {
					Body a = bodies[i];
					Body b = bodies[j];
					if (a.BodyType != BodyType.Dynamic && b.BodyType != BodyType.Dynamic) continue;
					foreach (Fixture fa in a.Fixtures.ToArray()) {
						foreach (Fixture fb in b.Fixtures.ToArray()) {
							// Callbacks may switch bodies off or remove them.
							if (!Live(a) || !Live(b)) continue;
							Vector2 normal;
							float depth = Overlap(fa, fb, out normal);
							Contact contact;
							_contacts.TryGetValue((fa, fb), out contact);
							if (contact == null) {
								if (depth <= 0f) continue;
								contact = new Contact();
								_contacts[(fa, fb)] = contact;
								bool answerA = fa.Notify(fb, contact);
								bool answerB = fb.Notify(fa, contact);
								contact.Enabled = answerA && answerB && !fa.IsSensor && !fb.IsSensor;
							}
							else if (depth < -Slop) continue;
							contact.Stamp = _stamp;
							if (contact.Enabled && depth > 0f && Live(a) && Live(b)) Resolve(fa, fb, normal, depth);
						}
					}
				}
			}
			// Pairs not seen touching this step have separated (or left the world).
			List<(Fixture, Fixture)> gone = new List<(Fixture, Fixture)>();
			foreach (KeyValuePair<(Fixture, Fixture), Contact> pair in _contacts) {
				if (pair.Value.Stamp != _stamp) gone.Add(pair.Key);
			}
			foreach ((Fixture, Fixture) key in gone) _contacts.Remove(key);
		}

		bool Live(Body body) {
			return body.Active && body.World == this;
		}

		/// <summary>
		/// Depth of overlap (negative: gap) and the normal pointing from fa towards fb.
		/// </summary>
		static float Overlap(Fixture fa, Fixture fb, out Vector2 normal) {
			if (fa.IsCircle && fb.IsCircle) {
				Vector2 d = fb.WorldCenter() - fa.WorldCenter();
				float dist = Length(d);
				normal = dist > 0f ? (1f / dist) * d : new Vector2(0f, 1f);
				return fa.Radius + fb.Radius - dist;
			}
			if (fa.IsCircle) {
				float depth = BoxCircle(fb, fa, out normal);
				normal = -1f * normal;
				return depth;
			}
			if (fb.IsCircle) return BoxCircle(fa, fb, out normal);
			Vector2 minA, maxA, minB, maxB;
			fa.WorldBounds(out minA, out maxA);
			fb.WorldBounds(out minB, out maxB);
			float ox = Math.Min(maxA.X, maxB.X) - Math.Max(minA.X, minB.X);
			float oy = Math.Min(maxA.Y, maxB.Y) - Math.Max(minA.Y, minB.Y);
			if (ox < oy) {
				normal = new Vector2(minB.X + maxB.X >= minA.X + maxA.X ? 1f : -1f, 0f);
				return ox;
			}
			normal = new Vector2(0f, minB.Y + maxB.Y >= minA.Y + maxA.Y ? 1f : -1f);
			return oy;
		}

		/// <summary>
		/// Box (bounds of a polygon) against circle; the normal points from the box to the circle.
		/// </summary>
		static float BoxCircle(Fixture box, Fixture circle, out Vector2 normal) {
			Vector2 min, max;
			box.WorldBounds(out min, out max);
			Vector2 c = circle.WorldCenter();
			Vector2 closest = new Vector2(Math.Clamp(c.X, min.X, max.X), Math.Clamp(c.Y, min.Y, max.Y));
			Vector2 d = c - closest;
			float dist = Length(d);
			if (dist > 0f) {
				normal = (1f / dist) * d;
				return circle.Radius - dist;
			}
			// The centre is inside the box: leave through the nearest face.
			float left = c.X - min.X, right = max.X - c.X, down = c.Y - min.Y, up = max.Y - c.Y;
			float least = Math.Min(Math.Min(left, right), Math.Min(down, up));
			if (least == up) normal = new Vector2(0f, 1f);
			else if (least == down) normal = new Vector2(0f, -1f);
			else if (least == right) normal = new Vector2(1f, 0f);
			else normal = new Vector2(-1f, 0f);
			return least + circle.Radius;
		}

		/// <summary>
		/// Pushes the bodies apart by the depth (split by inverse mass), reflects the approaching
		/// normal speed with restitution and takes Coulomb friction off the sliding speed.
		/// </summary>
		static void Resolve(Fixture fa, Fixture fb, Vector2 n, float depth) {
			Body a = fa.Body;
			Body b = fb.Body;
			float ia = a.InverseMass;
			float ib = b.InverseMass;
			float sum = ia + ib;
			if (sum <= 0f) return;
			a.Position = a.Position - (depth * ia / sum) * n;
			b.Position = b.Position + (depth * ib / sum) * n;

			Vector2 rv = b.LinearVelocity - a.LinearVelocity;
			float vn = Dot(rv, n);
			if (vn >= 0f) return;
			float e = Math.Max(fa.Restitution, fb.Restitution);
			if (-vn < RestitutionThreshold) e = 0f;
			float jn = -(1f + e) * vn / sum;
			Vector2 impulse = jn * n;

			Vector2 tangent = rv - vn * n;
			float vt = Length(tangent);
			if (vt > 0f) {
				float mu = (float)Math.Sqrt(Math.Max(0f, fa.Friction * fb.Friction));
				float jt = Math.Min(vt / sum, mu * jn);
				impulse = impulse - (jt / vt) * tangent;
			}
			a.LinearVelocity = a.LinearVelocity - ia * impulse;
			b.LinearVelocity = b.LinearVelocity + ib * impulse;
		}

		static float Dot(Vector2 a, Vector2 b) {
			return a.X * b.X + a.Y * b.Y;
		}

		static float Length(Vector2 v) {
			return (float)Math.Sqrt(v.X * v.X + v.Y * v.Y);
		}
	}

	/// <summary>
	/// A rigid body: position, rotation (radians), velocities and the fixtures attached to it.
	/// </summary>
	public class Body {

		internal World World;
		internal readonly List<Fixture> Fixtures = new List<Fixture>();
		float _mass = 1f;
		Vector2 _force;

		internal Body(World world) {
			World = world;
			Active = true;
			BodyType = BodyType.Static;
		}

		public BodyType BodyType { get; set; }
		public bool Active { get; set; }
		public bool IgnoreGravity { get; set; }
		// Kept only; every body is moved and tested the same way.
		public bool IsBullet { get; set; }
		public float LinearDamping { get; set; }
		public float AngularDamping { get; set; }
		public Vector2 Position { get; set; }
		public float Rotation { get; set; }
		public Vector2 LinearVelocity { get; set; }
		public float AngularVelocity { get; set; }
		public object UserData { get; set; }

		/// <summary>
		/// Replaces the mass that the fixtures' density gave; values of zero or less mean 1.
		/// </summary>
		public float Mass {
			get { return _mass; }
			set { _mass = value > 0f ? value : 1f; }
		}

		/// <summary>
		/// Accumulates until the next Step, which applies it for that step and clears it.
		/// </summary>
		public void ApplyForce(Vector2 force) {
			_force = _force + force;
		}

		/// <summary>
		/// Changes the velocity at once by impulse / mass (dynamic bodies only).
		/// </summary>
		public void ApplyLinearImpulse(Vector2 impulse) {
			LinearVelocity = LinearVelocity + InverseMass * impulse;
		}

		internal float InverseMass {
			get { return BodyType == BodyType.Dynamic ? 1f / _mass : 0f; }
		}

		internal void AddFixture(Fixture fixture) {
			Fixtures.Add(fixture);
			float mass = 0f;
			foreach (Fixture f in Fixtures) mass += f.Density * f.Area;
			Mass = mass;
		}

		internal Vector2 Rotate(Vector2 v) {
			if (Rotation == 0f) return v;
			float c = (float)Math.Cos(Rotation);
			float s = (float)Math.Sin(Rotation);
			return new Vector2(c * v.X - s * v.Y, s * v.X + c * v.Y);
		}

		internal void Integrate(float dt, Vector2 gravity) {
			if (BodyType == BodyType.Static) {
				_force = Vector2.Zero;
				return;
			}
			if (BodyType == BodyType.Dynamic) {
				Vector2 acceleration = (1f / _mass) * _force;
				if (!IgnoreGravity) acceleration = acceleration + gravity;
				LinearVelocity = (1f / (1f + dt * LinearDamping)) * (LinearVelocity + dt * acceleration);
				AngularVelocity = AngularVelocity / (1f + dt * AngularDamping);
			}
			Position = Position + dt * LinearVelocity;
			Rotation = Rotation + dt * AngularVelocity;
			_force = Vector2.Zero;
		}
	}
}
