using UnityEngine;

/// <summary>
/// Holds frame-rate sampling fields. updateInterval is in seconds.
/// </summary>
public class FPSCalc : MonoBehaviour {
	private float lastInterval;
	private int frames;
	private float fps;
	private float updateInterval = 0.5f;
	// Use this for initialization
	void Start () {
	
	}
	

}
