/*
 * Makes a circular Farseer body for its GameObject and copies the body's position and rotation
 * back onto the transform each frame. In Start the body is placed at the transform's local
 * position or at customPosition. The radius comes from half the x scale or from customScale. All
 * physics settings from the base fields are applied after the fixture exists.
 */
using UnityEngine;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics;
using Microsoft.Xna.Framework;

using FarseerPhysics.Dynamics.Contacts;

using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = UnityEngine.Vector3;

public class FSphere : FPhysicsObject {
	
	[HideInInspector]
	public float _radius = 0;
	[HideInInspector]
	public float customScale = 0;
	
	Vector2 offsetAngle;
	public bool _allow3DRotation;
	
	/// <summary>
	/// Exposes the same body held in the base _body field.
	/// </summary>
	public Body body {
		get { return _body; }
		set { _body = value; }
	}
	
	void Awake () {
		
		myTransform = transform;
	}
	
	// Use this for initialization
	void Start () {
		
		_body = FWorld._instance._world.CreateBody(this.gameObject);
		_body.BodyType = _bodyType;
		
		if (!defineCustomPosition) {
			// Uses localPosition, so the body matches the world position only when the object has
			// no offset parent.
			_body.Position = new Vector2(myTransform.localPosition.x, myTransform.localPosition.y);
		} 
		else {
			_body.Position = customPosition;
		}
		startPosition = _body.Position; 
		
		if (!defineCustomScale) {
			// Half the x scale gives the radius. For example, a scale of 3 gives a radius of 1.5.
			_radius = transform.localScale.x / 2;
		} 
		else {
			_radius = customScale;
		}
		
		// The circle is centred on the body origin.
		_bodyFixture = FixtureFactory.CreateCircle(FWorld._instance._world, _radius, _density, new Vector2(0, 0), _body);
		_bodyFixture.Restitution = _resituation;
		_bodyFixture.Friction = _friction;
		
		_body.IgnoreGravity = _ignoreGravity;
		
		// Set after the fixture is created, so this replaces the mass that _density would give.
		_body.Mass = _mass;
		_bodyFixture.IsSensor = _isTrigger;
		_body.IsBullet = _isBullet;
		
		_body.LinearDamping = _linearDamping;
		_body.AngularDamping = _angularDamping;
		
		_bodyFixture.UserData = this.gameObject;
		// UserData is set on both the body and the fixture; OnCollision reads the fixture's.
		_body.UserData = this.gameObject;
		
		_body.Rotation = myTransform.eulerAngles.z * Mathf.Deg2Rad;
		
		if(reactToCollision)
		    _bodyFixture.OnCollision += OnCollision;
	}
	
	// Update is called once per frame
	void Update () {
		
		// While paused or disabled the transform is left where it is.
		if(_enabled  && !FrameworkUtilitiesManager.isPaused){		
			myTransform.position = new Vector3(_body.Position.X, _body.Position.Y, myTransform.position.z);
			myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x, myTransform.eulerAngles.y, _body.Rotation * Mathf.Rad2Deg);
		}
	}
	
	void OnDestroy() {
		
		if(_body != null) FWorld._instance._world.RemoveBody(_body);
	}
}
