/*
 * Tracks the shared pause flag and pointer positions, toggles pause on Escape, and forwards
 * post-render callbacks to EventManager.
 */
using UnityEngine;

public class FrameworkUtilitiesManager : MonoBehaviour {
	
	[HideInInspector]
	private Camera mainCamera;
	
	/// <summary>
	/// These points are in viewport coordinates, running from 0 to 1 across the main camera.
	/// </summary>
	public static Vector3 _touchPoint, _releasePoint, _currentPoint;
	
	public static bool isPaused;
	// Use this for initialization
	void Awake () {
		
		mainCamera = Camera.main;
	
		
	}
	
	void Start () {
	
	}
	void Update () {
		// Escape does not change isPaused directly. It raises a click for the tagged resume or
		// pause button, so listeners handle it as a normal button press.
		if(Input.GetKeyDown (KeyCode.Escape)) {
			
			if(isPaused) EventManager._instance.TriggerButtonClick(GameObject.FindGameObjectWithTag("resumeButton"));
			else  EventManager._instance.TriggerButtonClick(GameObject.FindGameObjectWithTag("pauseButton"));
		}
	}
	
	void OnGUI() {
		
		if(Event.current.type == EventType.mouseDown) {
			_touchPoint = mainCamera.ScreenToViewportPoint(Input.mousePosition);
			_currentPoint = _touchPoint;
		}
		if(Event.current.type == EventType.mouseUp) {
			_releasePoint = mainCamera.ScreenToViewportPoint(Input.mousePosition);
		}
		
		if(Event.current.type == EventType.mouseDrag) {
			_currentPoint = mainCamera.ScreenToViewportPoint(Input.mousePosition);
		}
	}
	
	 void OnDisable() {
		// Resets the static flag so pause state does not carry over once this component is
		// disabled.
		isPaused = false;
	}
	
	
	void OnPostRender () {
		EventManager._instance.TriggerPostRender();
	}
}
