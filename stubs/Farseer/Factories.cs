// Stand-in for Farseer Physics (FarseerPhysics.Factories.FixtureFactory): makes circle, box and compound polygon fixtures.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;

namespace FarseerPhysics.Factories {

	public static class FixtureFactory {

		/// <summary>
		/// A circle centred at the body position plus offset; the body's mass becomes density times
		/// the area of all its fixtures.
		/// </summary>
		public static Fixture CreateCircle(World world, float radius, float density, Vector2 offset, Body body) {
			Fixture fixture = new Fixture(body, density, offset, radius, null);
			body.AddFixture(fixture);
			return fixture;
		}

		/// <summary>
		/// A width x height box centred at the body position plus offset.
		/// </summary>
		public static Fixture CreateRectangle(World world, float width, float height, float density, Vector2 offset, Body body) {
			float halfWidth = width / 2f;
			float halfHeight = height / 2f;
			Vertices box = new Vertices();
			box.Add(offset + new Vector2(-halfWidth, -halfHeight));
			box.Add(offset + new Vector2(halfWidth, -halfHeight));
			box.Add(offset + new Vector2(halfWidth, halfHeight));
			box.Add(offset + new Vector2(-halfWidth, halfHeight));
			Fixture fixture = new Fixture(body, density, Vector2.Zero, 0f, box);
			body.AddFixture(fixture);
			return fixture;
		}

		/// <summary>
		/// One new dynamic body at the origin with one fixture per polygon (given in body space).
		/// </summary>
		public static List<Fixture> CreateCompundPolygon(World world, List<Vertices> list, float density) {
			Body body = world.CreateBody(null);
			body.BodyType = BodyType.Dynamic;
			List<Fixture> fixtures = new List<Fixture>();
			foreach (Vertices polygon in list) {
				Vertices copy = new Vertices();
				copy.AddRange(polygon);
				Fixture fixture = new Fixture(body, density, Vector2.Zero, 0f, copy);
				body.AddFixture(fixture);
				fixtures.Add(fixture);
			}
			return fixtures;
		}
	}
}
