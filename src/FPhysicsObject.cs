/*
 * Base class that links a Unity GameObject to a Farseer physics body. Subclasses create _body and
 * _bodyFixture in Start from the inspector-set fields, store startPosition, and copy the body pose
 * back onto the transform each frame while _enabled is set. The public methods here act on that
 * body at runtime: they set its velocity, add impulses, switch it off and on, and change gravity
 * or bounciness. When reactToCollision is set, OnCollision passes each contact on to EventManager.
 */
using UnityEngine;

using FarseerPhysics;
using FarseerPhysics.Common;
using FarseerPhysics.Common.Decomposition;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

using Microsoft.Xna.Framework;

using FarseerPhysics.Dynamics.Contacts;

using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = UnityEngine.Vector3;

public abstract class FPhysicsObject  : MonoBehaviour  {
	
	[HideInInspector]
	public BodyType _bodyType;
	[HideInInspector]
	public bool _ignoreGravity;
	[HideInInspector]
	public bool _isBullet;
	[HideInInspector]
	public bool _isTrigger;
	[HideInInspector]
	public float _resituation; 
	public Vector2 offset;
	[HideInInspector]
	public bool 	reactToCollision;
	
	[HideInInspector]
	public bool 	defineCustomPosition;
	public Vector2 customPosition;
	[HideInInspector]
	public bool defineCustomScale;
	
	[HideInInspector]
	public float _mass = 10;
	[HideInInspector]
	public bool  _enabled = true;
	[HideInInspector]
	public float _density = 10;
	[HideInInspector]
	public float _friction = 0.2f;
	[HideInInspector]
	public float _linearDamping = 0.1f;
	[HideInInspector]
	public float _angularDamping = 0.1f;
	
	[SerializeField]
	public Fixture _bodyFixture;
	public Body _body;
	
	[HideInInspector]
	public bool _dontSyncRotation;
	
	protected Transform myTransform;
	
	protected Vector2 startPosition;
	
	protected Vector2 bo;
	protected Vector2 forceOnSpawn;
	protected UnityEngine.Vector2 customPosOffset;
	
	/// <summary>
	/// All three ApplyForce overloads replace the body's linear velocity outright. ApplyImpulse
	/// adds to the current motion instead.
	/// </summary>
	public void ApplyForce( float x, float y) {
		
		_body.LinearVelocity = new Vector2(x, y);
	}
	public void ApplyForce( Vector2 _force ) {
		_body.LinearVelocity = _force;
	}
	public void ApplyForce( Vector3 _force ) {
		// The z component is dropped because the physics world is 2D.
		_body.LinearVelocity = new Vector2(_force.x, _force.y);
	}
	public void ApplyImpulse ( Vector2 _force ) {
		
		_body.ApplyLinearImpulse(_force);
	}
	public void SetForceOnSpawn( Vector3 _force) {
		forceOnSpawn = new Vector2(_force.x, _force.y);
	}
	
	public void RestoreBodyPosition() {
		// startPosition is recorded by the subclass in Start, so this returns the body to where it
		// was first placed.
		_body.Position =  startPosition;
	}
	
	/// <summary>
	/// Reactivates the body at the transform's current position without touching velocity, so after
	/// Disable it starts at rest.
	/// </summary>
	public void ReEnable() {
		
		if(!defineCustomPosition) {
			_body.Position = new Vector2(myTransform.position.x, myTransform.position.y);
		} 
		else {
			_body.Position = new Vector2(myTransform.position.x - customPosOffset.x, myTransform.position.y - customPosOffset.y);
		}
		_body.Active = true;
		_enabled = true;
	}
	public void ReEnable(Vector2  force) {
		
		if(!defineCustomPosition) {
			_body.Position = new Vector2(myTransform.position.x , myTransform.position.y);
		} 
		else {
			_body.Position = customPosition;
		}
		_body.Active = true;
		_enabled  = true;
		_body.LinearVelocity = force;
	}
	/// <summary>
	/// Calls Disable first so any old linear and angular velocity is cleared before the new
	/// velocity is applied.
	/// </summary>
	public void ReEnable(Vector3  force) {
		
		Disable();
		if(!defineCustomPosition) {
			_body.Position = new Vector2(myTransform.position.x , myTransform.position.y);
		} 
		else {
			_body.Position = customPosition;
		}
		_body.Active = true;
		_enabled  = true;
		_body.LinearVelocity = new Vector2(force.x, force.y);
	}
	
	/// <summary>
	/// Velocities are zeroed before deactivating so a later ReEnable does not resume the old
	/// motion. Clearing _enabled also stops subclasses syncing the transform.
	/// </summary>
	public void Disable() {
		_body.LinearVelocity = Vector2.Zero;
		_body.AngularVelocity = 0;
		
		_body.Active = false;
		_enabled = false;
	}
	
	public void ChangeGravity(bool ignore = false) {
		_ignoreGravity = ignore;
		_body.IgnoreGravity = _ignoreGravity;
	}
	
	public void SetBounciness( float val ) {
		// Only _bodyFixture is changed, so on a body with several fixtures the others keep their
		// restitution.
		_bodyFixture.Restitution = val;
		_resituation = val;
	}
	
	protected bool OnCollision(Fixture f1, Fixture f2, FarseerPhysics.Dynamics.Contacts.Contact _contact){
		
		// The cast depends on subclasses storing the owning GameObject in each fixture's UserData.
		// Returning true lets Farseer go on processing the contact.
		GameObject otherObject = (GameObject)f2.UserData;
		EventManager._instance.TriggerCollision(this.gameObject, otherObject, _contact);
		return true; 
    }
}
