using UnityEngine;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = UnityEngine.Vector3;

public static class FUtilities  {
	/// <summary>
	/// Position after n steps: each step adds velocity then gravity, giving n·v + g·n(n+1)/2. At 60
	/// fps, v=(6,0), g=(0,-9.6), n=10 gives (1, -0.147).
	/// </summary>
	public static Vector2 GetTrajectoryPoint(Vector2 _startPoint, Vector2 _startVelocity, float n) {
		//velocity and gravity are given per second but we want time step values here
		
		
		float t = 1f / Application.targetFrameRate; // seconds per timestep
		Vector2 _velocity = t * _startVelocity; // m/s
		Vector2 _gravity = t * t * FWorld._instance._world.Gravity;
		
		return _startPoint + n * _velocity + 0.5f * (n * n + n) * _gravity;
	}
	
	
	/// <summary>
	/// Atan of y/x gives -90..90 degrees, so opposite directions give the same angle; e.g. (1,1)
	/// and (-1,-1) both give 45.
	/// </summary>
	public static float GetAngle(Vector3 strtPoint, Vector3 endPoint) {
		Vector3 direction = endPoint - strtPoint;
		return Mathf.Atan(direction.y / direction.x) * Mathf.Rad2Deg;
	}
}
