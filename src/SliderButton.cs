/*
 * Lets the user drag a knob between two end-point transforms and keeps its position in _value as a
 * fraction, 0 at the start point and 1 at the end. Awake sizes the knob's hit box. Start reads the
 * end points, builds viewport-space hit rects and sets the value from PlayerPrefs or from where
 * the knob sits. OnEnable repeats that restore on later activations. OnGUI turns mouse down, drag
 * and up into knob moves and EventManager select and click calls, and saves the value on release.
 */
using UnityEngine;

//provide ability to move a pear between two fixed points

[RequireComponent (typeof(TextureComponent))]
public class SliderButton : MonoBehaviour {

	/// <summary>
	/// Fetched in Start; its _enabled flag gates all mouse-down handling in OnGUI.
	/// </summary>
	TextureComponent _textureComponent;

	/// <summary>
	/// Knob size: localScale divided by the ResolutionAdjuster development size, used as width and
	/// height of the viewport-space knob rect built in Start.
	/// </summary>
	float _width;
	float _height;
	
	Transform myTransform;

	/// <summary>
	/// When empty, the value is neither read from nor written to PlayerPrefs. Otherwise Start and
	/// OnEnable load it, and mouse up saves it if saveAutomatically is set.
	/// </summary>
	public string PlayerPrefKeyName = string.Empty;

	public bool saveAutomatically = true;
	
	public SliderType sliderType;
	public Transform startPoint;
	public Transform endPoint;
	
	/// <summary>
	/// World x of the end points for a horizontal slider and y for any other type, fixed in Start.
	/// </summary>
	float startPos;
	float endPos;
	
	/// <summary>
	/// Fraction along the slider: (knob position - startPos) / totalLengthOfSlider. Example: with
	/// startPos -2 and endPos 2, a knob at 1 gives 3 / 4 = 0.75.
	/// </summary>
	public float _value;
	
	/// <summary>
	/// Both rects are in viewport coordinates. The slider rect is only built for horizontal sliders
	/// and otherwise stays zero-sized, so it contains no point.
	/// </summary>
	Rect _boundingBox_button;
	Rect _boundingBox_slider;
	
	/// <summary>
	/// Set by a mouse down on the knob or the track. While it is true, drags move the knob, and the
	/// next mouse up clears it.
	/// </summary>
	public bool _selected = false;
	
	float totalLengthOfSlider;
	
	void Awake(){
		myTransform = transform;
		_width = myTransform.localScale.x/ResolutionAdjuster._instance._developmentWidth;
		_height = myTransform.localScale.y/ResolutionAdjuster._instance._developmentHeight;
	}

	void Start () {
		// Without an assigned start point, both end points are looked up among the parent's
		// children by the names startPoint and endPoint.
		if(startPoint == null)
		{
			startPoint = transform.parent.FindChild("startPoint");
			endPoint = transform.parent.FindChild("endPoint");
		}
		
		if(sliderType == SliderType.HorizontalSlider){
			startPos = startPoint.position.x;
			endPos = endPoint.position.x;
		}else{
			startPos = startPoint.position.y;
			endPos = endPoint.position.y;
		}
		
		// Signed length, negative when the end point lies before the start point.
		totalLengthOfSlider = endPos - startPos;
		
		_textureComponent = GetComponent<TextureComponent>();
		
		Vector3 screenPoint_slider_first = Camera.main.WorldToViewportPoint(startPoint.position);
		Vector3 screenPoint_slider_second = Camera.main.WorldToViewportPoint(endPoint.position);
		
		Vector3 screenPoint_button = Camera.main.WorldToViewportPoint(myTransform.position);  
		
		_boundingBox_button = new Rect(
			screenPoint_button.x - _width / 2,
			screenPoint_button.y - _height / 2,
			
			_width,
			_height
		);
		
		if(sliderType == SliderType.HorizontalSlider)
		{
			// The track rect spans the two end points in x but reuses the knob rect's y and
			// height.
			_boundingBox_slider = new Rect(
				screenPoint_slider_first.x,
				_boundingBox_button.y,
				
				(screenPoint_slider_second.x - screenPoint_slider_first.x),
				_height
			);
		}

		// PlayerPrefs returns 0 for a missing key, which places the knob at the start point.
		if(PlayerPrefKeyName!= string.Empty)
		{
			_value = PlayerPrefs.GetFloat(PlayerPrefKeyName);
		}
		else
		{
			_value = (((sliderType == SliderType.HorizontalSlider)?myTransform.position.x:myTransform.position.y) - startPos)/totalLengthOfSlider;
		}

		if(sliderType == SliderType.HorizontalSlider)
		{
			// Moves the knob to the value: startPos + _value * length, for example -2 + 0.75 * 4 =
			// 1. Only x is set, so a vertical slider keeps its scene position.
			myTransform.position = new Vector3(startPos + _value * totalLengthOfSlider,myTransform.position.y,myTransform.position.z);
		}
	}

	/// <summary>
	/// On the first activation this runs before Start, while startPos and the length are still
	/// zero, so it leaves the knob to Start, which does the same steps once the end points are known.
	/// </summary>
	void OnEnable(){
		if(totalLengthOfSlider == 0) return;
		if(PlayerPrefKeyName!= string.Empty)
		{
			_value = PlayerPrefs.GetFloat(PlayerPrefKeyName);
		}
		else
		{
			_value = (((sliderType == SliderType.HorizontalSlider)?myTransform.position.x:myTransform.position.y) - startPos)/totalLengthOfSlider;
		}
		
		if(sliderType == SliderType.HorizontalSlider)
		{
			myTransform.position = new Vector3(startPos + _value * totalLengthOfSlider,myTransform.position.y,myTransform.position.z);
		}
	}
	
	void Update () {

	}
	
	void OnGUI(){
		// A mouse down on the knob selects it. A mouse down on the track jumps the knob to the
		// pointer. A point inside both rects does both.
		if(Event.current.type == EventType.MouseDown){
			if(_textureComponent._enabled){
				if(_boundingBox_button.Contains(FrameworkUtilitiesManager._touchPoint))
				{
					_selected = true;
					
					EventManager._instance.TriggerButtonSelect(gameObject);
				}
				
				if(_boundingBox_slider.Contains(FrameworkUtilitiesManager._touchPoint))
				{
					// Using the camera-to-knob z distance as depth makes the screen point land in
					// the knob's plane.
					Vector3 objPosition = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x,Input.mousePosition.y,myTransform.position.z - Camera.main.transform.position.z));

					// This jump sets x directly, without the end-point clamping that drags apply.
					myTransform.position = new Vector3(objPosition.x,myTransform.position.y,myTransform.position.z);
					
					_value = (((sliderType == SliderType.HorizontalSlider)?myTransform.position.x:myTransform.position.y) - startPos)/totalLengthOfSlider;
					
					_selected = true;
				}
			}
		}
		
		if(Event.current.type == EventType.MouseDrag){
			if(_selected){
				Vector3 objPosition = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x,Input.mousePosition.y,myTransform.position.z - Camera.main.transform.position.z));
				
				// Both direction branches clamp the same way. A pointer before startPos snaps the
				// knob to the start point with value 0. A pointer past endPos snaps it to the end
				// point, giving value 1. A zero x delta takes the right-swipe branch. Each drag
				// step fires TriggerButtonClick, and only horizontal sliders move.
				if(Event.current.delta.x < 0)	// left swipe
				{
					if(sliderType == SliderType.HorizontalSlider)
					{
						if(objPosition.x >= startPos)
						{
							if(objPosition.x <= endPos)
							{
								myTransform.position = new Vector3(objPosition.x,myTransform.position.y,myTransform.position.z);
							}
							else
							{
								myTransform.position = new Vector3(endPoint.position.x,myTransform.position.y,myTransform.position.z);
							}
								
							_value = (((sliderType == SliderType.HorizontalSlider)?myTransform.position.x:myTransform.position.y) - startPos)/totalLengthOfSlider;
							
							EventManager._instance.TriggerButtonClick(gameObject);		
						}
						else
						{
							myTransform.position = new Vector3(startPoint.position.x,myTransform.position.y,myTransform.position.z);
							
							_value = 0;
							
							EventManager._instance.TriggerButtonClick(gameObject);		
						}
					}
				}
				else	// right swipe
				{
					if(sliderType == SliderType.HorizontalSlider)
					{
						if(objPosition.x <= endPos)
						{
							if(objPosition.x >= startPos){
								myTransform.position = new Vector3(objPosition.x,myTransform.position.y,myTransform.position.z);
							}
							else
							{
								myTransform.position = new Vector3(startPoint.position.x,myTransform.position.y,myTransform.position.z);
							}
							
							_value = (((sliderType == SliderType.HorizontalSlider)?myTransform.position.x:myTransform.position.y) - startPos)/totalLengthOfSlider;
							
							EventManager._instance.TriggerButtonClick(gameObject);
						}
						else
						{
							myTransform.position = new Vector3(endPoint.position.x,myTransform.position.y,myTransform.position.z);
							
							_value = 1;
							
							EventManager._instance.TriggerButtonClick(gameObject);
						}
					}
				}
			}
		}
		
		// Release ends the selection and saves when a key is set and saveAutomatically is on. It
		// then fires one more click.
		if(Event.current.type == EventType.MouseUp){
			if(_selected)
			{
				_selected = false;
				
				if(PlayerPrefKeyName!= string.Empty && saveAutomatically)
				{
					SaveValue();
				}
				
				EventManager._instance.TriggerButtonClick(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Public, so the value can be stored when saveAutomatically is off. It only sets the key and
	/// does not call PlayerPrefs.Save.
	/// </summary>
	public void SaveValue()
	{
		PlayerPrefs.SetFloat(PlayerPrefKeyName,_value);
	}
}
