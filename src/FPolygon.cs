/*
 * Builds one Farseer body for a 2D shape made of several convex pieces. In FromMesh mode it reads
 * the triangles of the child "Polygon" mesh and converts them to world space. Before doing so it
 * resets the root pose, so the points come out relative to the body. The triangles are then merged
 * into convex polygons. In FromTexture mode it traces an outline from the texture data and splits
 * it into convex parts. Each piece becomes a fixture on one shared body, which is then placed at
 * the saved pose and followed by the transform in Update.
 */
using UnityEngine;
using System.Collections.Generic;

using FarseerPhysics;
using FarseerPhysics.Common;
using FarseerPhysics.Common.Decomposition;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

using Microsoft.Xna.Framework;


using FarseerPhysics.Dynamics.Contacts;

using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Body built from convex pieces: the triangles of the "Polygon" child mesh, or the outline of the
/// texture's pixels.
/// </summary>
public class FPolygon : FPhysicsObject {
	
	public enum FPolygonType {
		FromMesh, FromTexture
	}
	
	Vector3[] vertices;
	
	List<Vertices> _vertices;
	List<Triangle> _tris;
	
	Mesh mesh;
	
	Vector3  initialPosition;
	float initialRotation;
		
	public FPolygonType _shapeSource;
	
	void Awake () {

		// For FromMesh, myTransform is the "Polygon" child, so the base ReEnable methods read that
		// child's position rather than the root's.
		if(_shapeSource == FPolygonType.FromMesh) {
			myTransform = transform.FindChild("Polygon");
			mesh = myTransform.GetComponent<MeshFilter>().mesh;
		}
		else myTransform = transform;
		
		print("Instance ID:" + gameObject.GetInstanceID());
	}
	
	// Use this for initialization
	void Start () {
		
		initialRotation = transform.eulerAngles.z;
		initialPosition = transform.position;
		if(_shapeSource == FPolygonType.FromMesh) {
			vertices = mesh.vertices;
			_vertices = new List<Vertices>();
			_tris = new List<Triangle>();
			
			// The pose is saved above and the root reset to origin with no rotation, so
			// TransformPoint gives vertices in body-local space; the saved pose is put on the body
			// below.
			transform.eulerAngles = Vector3.zero;
			transform.position = new Vector3(0, 0, transform.position.z);
			
			print ("submeshes:" + mesh.subMeshCount);
		
			for( int j=0;j<mesh.vertexCount; j++) {
				// mesh.vertices returns a copy, so converting points in place leaves the mesh
				// itself unchanged.
				vertices[j] = myTransform.TransformPoint(vertices[j]);
			}
			
			print ("total tris:" + mesh.triangles.Length );
		
			// mesh.triangles holds three vertex indices per triangle, so k steps by 3 and z is
			// discarded.
			for(int k =0;k < mesh.triangles.Length; k+=3) {
			
				Triangle t = new Triangle(vertices[mesh.triangles[k]].x, vertices[mesh.triangles[k]].y,
											vertices[mesh.triangles[k+1]].x, vertices[mesh.triangles[k+1]].y,
											vertices[mesh.triangles[k+2]].x, vertices[mesh.triangles[k+2]].y);
				_tris.Add ( t);
			}
			
			print ("number of tris: " + _tris.Count);
				
			// Merges adjacent triangles into the convex polygons the fixture factory needs.
			_vertices = EarclipDecomposer.PolygonizeTriangles(_tris, mesh.vertexCount, 0);
			
			print ("Vertices after decomposition:" + _vertices.Count);
		}
		else {
			Texture2D texture = renderer.material.mainTexture as Texture2D;
			uint[] data = new uint[texture.width * texture.height];
			
			byte[] pngBytes = texture.EncodeToPNG();
			
			for(int i=0;i<pngBytes.Length;i++) {
	 			data[i] = pngBytes[i];
			}
			
			print(data.Length + "           " + texture.width + "       " + texture.height);
			Vertices outline = PolygonTools.CreatePolygon(data, texture.width, texture.height);
			
			// Farseer polygon fixtures must be convex, so the traced outline is split into convex
			// parts.
			_vertices = BayazitDecomposer.ConvexPartition(outline);
		}
		{
			// One fixture is created for each polygon in _vertices, all on a single body. An empty
			// list would make the _fixtures[0] lookup below throw.
			List<Fixture> _fixtures = FixtureFactory.CreateCompundPolygon(FWorld._instance._world, _vertices, _density);
			
			print("totalFixtures:" + _fixtures.Count);
			
			_body = _fixtures[0].Body;
			_body.BodyType = _bodyType;
			bo = new Vector2(0, 0);
			
			// Only the first fixture is kept as _bodyFixture, and only it gets the OnCollision
			// handler below.
			_bodyFixture = _fixtures[0];
			
			foreach(Fixture f in _fixtures) {
				f.IsSensor = _isTrigger;
			
				f.Restitution = _resituation;
				f.Friction = _friction;
			
				// The GameObject is stored in each fixture so FPhysicsObject.OnCollision can cast
				// UserData back to it.
				f.UserData = gameObject;
			}
		}
		_body.Position = new Vector2(initialPosition.x, initialPosition.y);
		startPosition = _body.Position;
		// The saved angle is in degrees and the body wants radians. For example, 90 becomes about
		// 1.571.
		_body.Rotation = initialRotation * Mathf.Deg2Rad;
		_body.IsBullet = _isBullet;
		_body.IgnoreGravity = _ignoreGravity;
		// Set after the fixtures exist, so this overrides the mass that density would otherwise
		// give.
		_body.Mass = _mass;
		
		if (reactToCollision) {
			_bodyFixture.OnCollision += OnCollision;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// The transform follows the body only while it is enabled and the game is not paused.
		if(_enabled && !FrameworkUtilitiesManager.isPaused) {
			transform.position = new Vector3(_body.Position.X, _body.Position.Y, transform.position.z);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.localEulerAngles.y, _body.Rotation * Mathf.Rad2Deg);
		}
	}
	
	void OnDestroy() {
		
		// Removes the body from the shared world so it does not go on simulating after the
		// GameObject is gone.
		if(_body != null) FWorld._instance._world.RemoveBody(_body);
	}
	
	void OnInspector() {
		
	}
	
	void OnDrawGizmos() {
		
	}
}
