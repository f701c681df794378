/*
 * Draws an editable IMGUI text field at a screen rectangle worked out like the other GUI
 * components. The field's current contents are kept in _value.
 */
using UnityEngine;

public class GUITextBoxComponent : MonoBehaviour {

	public string _value;
	public bool _enabled = true;
	
	private Transform myTransform;
	
	public GUISkin _guiSkin;
	
	public Rect BoundingBox;

	public bool maintainProportion;
	
	void Awake () {
		
		myTransform = transform;
	}
	// Use this for initialization
	void Start () {
		
		// Converts the position from development units to world units before projecting it to
		// screen pixels.
		myTransform.localPosition	 = new Vector3(myTransform.localPosition.x / ResolutionAdjuster._instance._developmentWidth * ResolutionAdjuster._instance._worldWidth, 
											    myTransform.localPosition.y/ResolutionAdjuster._instance._developmentHeight* ResolutionAdjuster._instance._worldHeight, 
												myTransform.localPosition.z);
		
		Vector3 _screenPoint = Camera.main.WorldToScreenPoint(myTransform.position);
		
		// The y value is flipped because GUI rectangles use a top-left origin.
		BoundingBox = new Rect( _screenPoint.x, 
								Screen.height  - _screenPoint.y,  
								myTransform.localScale.x/ResolutionAdjuster._instance._GUIDevelopmentWidth * Screen.width,
								myTransform.localScale.y/ResolutionAdjuster._instance._GUIDevelopmentHeight * Screen.height);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		
		if(_enabled) {
			
			GUI.skin = _guiSkin;
			
			// These changes are made on the assigned skin and its font material, so other users of
			// the same skin and font see them too.
			GUI.skin.settings.cursorColor = Color.white;
			GUI.skin.textField.font.material.color = Color.green;
			// TextField returns the edited text each frame, and the result is stored back so
			// typing persists.
			_value = GUI.TextField(BoundingBox, _value);
		}
	}
}
