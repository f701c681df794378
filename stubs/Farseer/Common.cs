// Stand-in for Farseer Physics (FarseerPhysics.Common and .Decomposition): vertex lists and the plain decomposers FPolygon uses.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Common {

	/// <summary>
	/// The corners of one polygon, in order.
	/// </summary>
	public class Vertices : List<Vector2> {
	}

	public static class PolygonTools {

		/// <summary>
		/// The rectangle, in texel units, around the non-zero entries of data (index x + y*width);
		/// empty when there are none.
		/// </summary>
		public static Vertices CreatePolygon(uint[] data, int width, int height) {
			int minX = int.MaxValue, minY = int.MaxValue, maxX = -1, maxY = -1;
			for (int y = 0; y < height; y++) {
				for (int x = 0; x < width; x++) {
					int i = x + y * width;
					if (i >= data.Length || data[i] == 0) continue;
					minX = Math.Min(minX, x);
					minY = Math.Min(minY, y);
					maxX = Math.Max(maxX, x);
					maxY = Math.Max(maxY, y);
				}
			}
			Vertices outline = new Vertices();
			if (maxX < 0) return outline;
			outline.Add(new Vector2(minX, minY));
			outline.Add(new Vector2(maxX + 1, minY));
			outline.Add(new Vector2(maxX + 1, maxY + 1));
			outline.Add(new Vector2(minX, maxY + 1));
			return outline;
		}
	}
}

namespace FarseerPhysics.Common.Decomposition {

	public class Triangle {

		internal readonly Vector2[] Corners;

		public Triangle(float x1, float y1, float x2, float y2, float x3, float y3) {
			Corners = new Vector2[] { new Vector2(x1, y1), new Vector2(x2, y2), new Vector2(x3, y3) };
		}
	}

	public static class EarclipDecomposer {

		/// <summary>
		/// Each triangle becomes one polygon of its three corners, at most maxPolys of them; no
		/// merging is done, so tolerance is not used.
		/// </summary>
		public static List<Vertices> PolygonizeTriangles(List<Triangle> triangles, int maxPolys, float tolerance) {
			List<Vertices> polygons = new List<Vertices>();
			foreach (Triangle triangle in triangles) {
				if (polygons.Count >= maxPolys) break;
				Vertices polygon = new Vertices();
				polygon.AddRange(triangle.Corners);
				polygons.Add(polygon);
			}
			return polygons;
		}
	}

	public static class BayazitDecomposer {

		/// <summary>
		/// The outline is taken as convex already and returned whole.
		/// </summary>
		public static List<Vertices> ConvexPartition(Vertices vertices) {
			Vertices whole = new Vertices();
			whole.AddRange(vertices);
			return new List<Vertices> { whole };
		}
	}
}
