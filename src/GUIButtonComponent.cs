/*
 * Draws an IMGUI button that sends a click to EventManager. Start rescales its local position from
 * development units to world units, then projects it to the screen. The on-screen size comes from
 * the local scale relative to the GUI development resolution.
 */
using UnityEngine;

public class GUIButtonComponent : MonoBehaviour {

	public string _name = string.Empty;
	public bool _enabled = true;
	
	private Transform myTransform;
	
	public GUISkin _guiSkin;
	public GUISkin _guiSkin_small;
	
	public Rect BoundingBox;

	public bool maintainProportion;
	
	private Vector3 posBckp;
	
	void Awake () {
		
		myTransform = transform;
	}
	// Use this for initialization
	void Start () {
		
		// For example, a local x of 512 with a development width of 1024 and a world width of 20
		// becomes 10.
		myTransform.localPosition = new Vector3(myTransform.localPosition.x/ResolutionAdjuster._instance._developmentWidth * ResolutionAdjuster._instance._worldWidth, 
											    myTransform.localPosition.y/ResolutionAdjuster._instance._developmentHeight* ResolutionAdjuster._instance._worldHeight, 
												myTransform.localPosition.z);
		
		Vector3 _screenPoint = Camera.main.WorldToScreenPoint(myTransform.position);
		
		// The y value is flipped because GUI coordinates start at the top-left, while screen
		// coordinates start at the bottom-left.
		BoundingBox = new Rect( _screenPoint.x, 
								Screen.height - _screenPoint.y,  
								myTransform.localScale.x/ResolutionAdjuster._instance._GUIDevelopmentWidth  * Screen.width,
								myTransform.localScale.y/ResolutionAdjuster._instance._GUIDevelopmentHeight * Screen.height);
		
		if(_name == string.Empty) _name = gameObject.name;
		
		posBckp = myTransform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		
		if(_enabled) {
			
			// Screens narrower than 800 pixels use the smaller skin.
			if(Screen.width < 800)
				GUI.skin = _guiSkin_small;
			else GUI.skin = _guiSkin;
		
			if(GUI.Button(BoundingBox, _name)) {
				EventManager._instance.TriggerButtonClick(gameObject);
				
				// Consuming the mouse event stops other OnGUI handlers from reacting to the same
				// click.
				if(Event.current.isMouse)
				Event.current.Use();
			}
		}
	}
}
