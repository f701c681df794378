/*
 * Mirrors a GameObject as a rectangular Farseer physics body. Start creates the body and fixture
 * from the transform or from custom position and scale values and copies the configured physics
 * settings onto them; Update then copies the simulated position and rotation back onto the
 * transform each frame unless paused, and OnDestroy removes the body from the world.
 */
#region Using Statements
using UnityEngine;
#endregion
public class FCube : FPhysicsObject
{
    [HideInInspector()]
    public Vector2 customScale;
    public Vector2 _cusstomPosition;
    #region UnityInheritedFunctions

	// Use this for initialization
	void Awake () 
    {
        myTransform=transform;
	}

    /// <summary>
    /// On the first enable Start has not yet run and _body is still null, so only later re-enables
    /// sync the body's active state.
    /// </summary>
    void OnEnable()
    {
        if(_body!=null)
        {
            _body.Active = _enabled;
        }
		
    }
	void Start () 
    {
        _body=FWorld._instance._world.CreateBody(gameObject);
        _body.BodyType=_bodyType;

        bo = new Microsoft.Xna.Framework.Vector2(myTransform.localEulerAngles.x, myTransform.localEulerAngles.y);

        if (!defineCustomPosition)
        {
            _body.Position = new Microsoft.Xna.Framework.Vector2(myTransform.position.x, myTransform.position.y);
        }
        else
        {
            customPosition = new Microsoft.Xna.Framework.Vector2(_cusstomPosition.x, _cusstomPosition.y);
            // The offset keeps the visible object where it was placed: with transform x 5 and
            // custom x 3 the body sits at 3 and Update draws the object at 3 + 2 = 5.
            customPosOffset = new Vector2(transform.position.x - _cusstomPosition.x, transform.position.y - _cusstomPosition.y);
            _body.Position = customPosition;
        }
        startPosition = _body.Position;
        
        if(!defineCustomScale)
        {
        _bodyFixture=FarseerPhysics.Factories.FixtureFactory.CreateRectangle(FWorld._instance._world,myTransform.localScale.x,myTransform.localScale.y,_density,offset,_body);
        }else
        {
            _bodyFixture=FarseerPhysics.Factories.FixtureFactory.CreateRectangle(FWorld._instance._world,customScale.x,customScale.y,_density,offset,_body);
        }
        _bodyFixture.IsSensor=_isTrigger;
        _body.IsBullet=_isBullet;
        _body.IgnoreGravity=_ignoreGravity;    
        _body.Mass=_mass;
        _bodyFixture.Restitution=_resituation;
        _bodyFixture.Friction=_friction;
        _body.LinearDamping=_linearDamping;
        _body.AngularDamping=_angularDamping;
        _bodyFixture.UserData=gameObject;
        _body.UserData=gameObject;
		// Farseer works in radians, so the transform's z angle in degrees is converted.
		_body.Rotation=(myTransform.eulerAngles.z)*Mathf.Deg2Rad;

        if(reactToCollision)
        _bodyFixture.OnCollision+=OnCollision;
        if(forceOnSpawn !=Microsoft.Xna.Framework.Vector2.Zero)
        {
            _body.ApplyForce(forceOnSpawn);
            // Cleared after use so the spawn force is applied only once per body.
            forceOnSpawn=Microsoft.Xna.Framework.Vector2.Zero;
        }
		
        _body.Active=_enabled;
	}
	
	// Update is called once per frame
	void Update () {
        if (_enabled && !FrameworkUtilitiesManager.isPaused)
        {
            // Z is kept from the transform, since the physics body is two-dimensional.
            myTransform.position =new Vector3(_body.Position.X + customPosOffset.x, _body.Position.Y + customPosOffset.y, myTransform.position.z);
            if (!_dontSyncRotation)
                myTransform.localEulerAngles=new Vector3(myTransform.localEulerAngles.x,myTransform.localEulerAngles.y,Mathf.Rad2Deg*_body.Rotation);
        }
	}

	void  OnDestroy()
    {
		if (_body != null) {
			FWorld._instance._world.RemoveBody (_body);
		}
	}
    #endregion
}
