using UnityEngine;

public class BulletParticles : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Called with the object hit by this object's particles.
	/// </summary>
	void OnParticleCollision(GameObject _obj) {
		
	}
}
