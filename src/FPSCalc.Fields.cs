/*
 * Fields of FPSCalc: frame count, last interval time, fps, half-second interval.
 */
using UnityEngine;

public partial class FPSCalc : MonoBehaviour {
	private float lastInterval;
	private int frames;
	private float fps;
	private float updateInterval = 0.5f;
	

}
