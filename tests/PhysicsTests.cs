/*
 * Tests of the FWorld physics as the simulated engine steps it. The constructor builds a fresh
 * engine and a world whose gravity is -9.8 in y. Body<T> places and scales a GameObject and
 * attaches a physics component of the requested body type. Each test advances time with RunSeconds
 * or RunFrames, then checks either the component's transform or its Farseer _body. The tests cover
 * pausing through FrameworkUtilitiesManager.isPaused, the EventManager collision event, forces,
 * disabling and re-enabling, and FPolygon shapes.
 */
using Microsoft.Xna.Framework;
using UnityEngine;
using Xunit;
using Vector3 = UnityEngine.Vector3;
using XnaVector2 = Microsoft.Xna.Framework.Vector2;

/// <summary>FWorld steps the bodies of FCube, FSphere and FPolygon, and their transforms follow.</summary>
public class PhysicsTests
{
	public PhysicsTests()
	{
		Fresh.Engine();
		FrameworkUtilitiesManager.isPaused = false;
		// Gravity goes on both the gravity field and SetGravity, so whichever one the world reads,
		// bodies fall at -9.8.
		FWorld world = new GameObject("World").AddComponent<FWorld>();
		world.gravity = new UnityEngine.Vector2(0, -9.8f);
		world.SetGravity(new Vector3(0, -9.8f, 0));
	}

	/// <summary>
	/// The position is set and x of localScale carries size before the component is added. The body
	/// type is assigned before any frame runs.
	/// </summary>
	static T Body<T>(string name, float x, float y, float size, FarseerPhysics.Dynamics.BodyType type) where T : FPhysicsObject
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(size, 1, 1);
		T body = go.AddComponent<T>();
		body._bodyType = type;
		return body;
	}

	[Fact]
	public void ASphereFallsAndRestsOnACubeFloor()
	{
		FCube floor = Body<FCube>("Floor", 0, 0, 10, FarseerPhysics.Dynamics.BodyType.Static);
		FSphere ball = Body<FSphere>("Ball", 0, 5, 1, FarseerPhysics.Dynamics.BodyType.Dynamic);
		Engine.RunSeconds(1);
		// After one second the ball, dropped from y 5, is expected to have fallen more than half a
		// unit.
		Assert.True(ball.transform.position.y < 4.5f);
		Engine.RunSeconds(4);
		// Four more seconds let it come to rest within 0.05 of y 1 on the 10-wide static floor.
		Assert.InRange(ball.transform.position.y, 0.95f, 1.05f);
		Assert.Equal(0, floor.transform.position.y);
	}

	[Fact]
	public void NothingMovesWhilePaused()
	{
		FSphere ball = Body<FSphere>("Ball", 0, 5, 1, FarseerPhysics.Dynamics.BodyType.Dynamic);
		// One unpaused frame runs first. The paused second that follows must leave Y exactly at 5.
		Engine.RunFrames(1);
		FrameworkUtilitiesManager.isPaused = true;
		Engine.RunSeconds(1);
		Assert.Equal(5, ball._body.Position.Y);
		FrameworkUtilitiesManager.isPaused = false;
		Engine.RunSeconds(1);
		Assert.True(ball._body.Position.Y < 5);
	}

	[Fact]
	public void ACollidingCubeRaisesTheCollisionEventWithBothObjects()
	{
		GameObject first = null, second = null;
		// The handler keeps the two GameObjects it receives, so the order of the event's arguments
		// can be checked: the floor, which has reactToCollision set, is expected first.
		EventManager._instance._collision += delegate(GameObject a, GameObject b, FarseerPhysics.Dynamics.Contacts.Contact c) { first = a; second = b; };
		FCube floor = Body<FCube>("Floor", 0, 0, 10, FarseerPhysics.Dynamics.BodyType.Static);
		floor.reactToCollision = true;
		FSphere ball = Body<FSphere>("Ball", 0, 3, 1, FarseerPhysics.Dynamics.BodyType.Dynamic);
		Engine.RunSeconds(2);
		Assert.Same(floor.gameObject, first);
		Assert.Same(ball.gameObject, second);
	}

	[Fact]
	public void ForcesAndDisablingActOnTheBody()
	{
		FSphere ball = Body<FSphere>("Ball", 0, 5, 1, FarseerPhysics.Dynamics.BodyType.Dynamic);
		Engine.RunFrames(1);
		ball.ChangeGravity(true);
		// With ChangeGravity(true) called first, a force of 3 along x is expected to carry the
		// ball to x 2.5–3.1 within one second.
		ball.ApplyForce(3, 0);
		Engine.RunSeconds(1);
		Assert.InRange(ball.transform.position.x, 2.5f, 3.1f);
		ball.Disable();
		// X is read after Disable; a disabled body must not move during the next second.
		float x = ball._body.Position.X;
		Engine.RunSeconds(1);
		Assert.Equal(x, ball._body.Position.X);
		ball.transform.position = new Vector3(10, 5, 0);
		ball.ReEnable(new Vector3(0, 2, 0));
		Engine.RunSeconds(0.5f);
		// The expectations require the body to restart at the moved transform's x of 10 and to
		// gain 0.8–1.1 in y over half a second from the (0, 2, 0) given to ReEnable.
		Assert.Equal(10, ball._body.Position.X, 3);
		Assert.InRange(ball._body.Position.Y, 5.8f, 6.1f);

		// A cube turned off and on again keeps its body and still follows it.
		FCube box = Body<FCube>("Box", 20, 5, 1, FarseerPhysics.Dynamics.BodyType.Dynamic);
		Engine.RunFrames(1);
		box.enabled = false;
		box.enabled = true;
		Engine.RunSeconds(0.5f);
		Assert.True(box.transform.position.y < 4.5f);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PolygonsAreBuiltFromAChildMeshAndFromATexture()
	{
		FPolygon rock = null, sign = null;
		// The level builder runs on Engine.Boot(9) and makes its own FWorld without setting
		// gravity.
		Engine.RegisterLevel(9, "Polygons", delegate
		{
			new GameObject("World").AddComponent<FWorld>();
			GameObject fromMesh = new GameObject("Rock");
			fromMesh.transform.position = new Vector3(4, 2, 0);
			GameObject child = new GameObject("Polygon");
			child.transform.parent = fromMesh.transform;
			Mesh mesh = child.AddComponent<MeshFilter>().mesh;
			// The mesh is a unit square on its child, so the rock at (4, 2) covers x 4–5 and y
			// 2–3.
			mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0) };
			mesh.triangles = new[] { 0, 1, 2, 0, 2, 3 };
			rock = fromMesh.AddComponent<FPolygon>();

			GameObject fromTexture = new GameObject("Sign");
			fromTexture.transform.position = new Vector3(-3, 1, 0);
			fromTexture.AddComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("gameplay/Tips/master");
			sign = fromTexture.AddComponent<FPolygon>();
			// The source is switched to FromTexture right after AddComponent, before the first
			// frame.
			sign._shapeSource = FPolygon.FPolygonType.FromTexture;
		});
		Engine.Boot(9);
		Engine.RunFrames(2);
		// The captured log becomes the failure message.
		Assert.True(Engine.Exceptions.Count == 0, Fresh.Log.ToString());
		Assert.Equal(new XnaVector2(4, 2), rock._body.Position);
		Assert.Equal(new XnaVector2(-3, 1), sign._body.Position);
		Assert.Equal(new Vector3(-3, 1, 0).ToString(), sign.transform.position.ToString());

		// Destroyed polygons leave the world: a ball dropped where they stood falls through.
		Object.Destroy(rock.gameObject);
		Object.Destroy(sign.gameObject);
		// Gravity is set here because the level's world was created without it.
		FWorld._instance.SetGravity(new Vector3(0, -9.8f, 0));
		// At x 4.5 the ball sits above the middle of the rock's square. Falling below y 1
		// therefore means it passed where the rock stood, whose bottom was at 2.
		FSphere ball = Body<FSphere>("Ball", 4.5f, 5, 0.5f, FarseerPhysics.Dynamics.BodyType.Dynamic);
		Engine.RunSeconds(1.5f);
		Assert.True(ball.transform.position.y < 1);
	}
}
