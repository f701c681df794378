/*
 * Holds the single Farseer World that every physics object adds its bodies to, and advances it
 * once per fixed update unless the game is paused.
 */
using UnityEngine;

using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = UnityEngine.Vector3;
 
public class FWorld : MonoBehaviour {

	public static FWorld _instance;
	
	public World _world;
	public UnityEngine.Vector2 gravity;
	
	
	void Awake () {
		// Do checks and assign instances
		if (_instance == null){
			_instance = this;
			// Init physics world
			_world = new World(new Vector2(gravity.x, gravity.y));
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		
		// Stepping with Time.fixedDeltaTime keeps the simulation in time with Unity's fixed update
		// rate.
		if(!FrameworkUtilitiesManager.isPaused)this._world.Step(Time.fixedDeltaTime);
	}
	
	public void SetGravity(Vector3 _gravity) {
		_world.Gravity = new Vector2(_gravity.x, _gravity.y);
	}
}
