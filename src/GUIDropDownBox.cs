/*
 * Draws a drop-down list with Popup.List at a screen rectangle worked out like the other GUI
 * components. When an entry is picked, it shows that entry as its label and sends a click to
 * EventManager. The GUIContent array is built from dropDownList in Awake.
 */
using UnityEngine;

public class GUIDropDownBox : MonoBehaviour {

	public string _name = string.Empty;
	public bool _enabled = true;
	
	private Transform myTransform;
	
	public Rect BoundingBox;
	
	public bool maintainProportion;
	
	/// <summary>
	/// An index of -1 is treated as no selection.
	/// </summary>
	public int selectedIndex;
	public string[] dropDownList;
	private GUIContent[] _dropDownList;
	public bool selected;
	
	public bool showList;
	
	
	public GUIStyle _style;
	public GUIStyle _buttonStyle;
	
	private Vector3 posBckp;
	
	public int depth;
	
	
	
	void Awake () {
		
		myTransform = transform;
		// _dropDownList is built once here, so later changes to dropDownList are not shown until
		// CalculateGUIContents is called again.
		CalculateGUIContents();
	}
	// Use this for initialization
	void Start () {
		
		myTransform.localPosition	 = new Vector3(myTransform.localPosition.x / ResolutionAdjuster._instance._developmentWidth * ResolutionAdjuster._instance._worldWidth, 
											    myTransform.localPosition.y/ResolutionAdjuster._instance._developmentHeight* ResolutionAdjuster._instance._worldHeight, 
												myTransform.localPosition.z);
		
		Vector3 _screenPoint = Camera.main.WorldToScreenPoint(myTransform.position);
		
		print(_screenPoint);
		BoundingBox = new Rect( _screenPoint.x, 
								Screen.height  - _screenPoint.y,  
								myTransform.localScale.x/ResolutionAdjuster._instance._GUIDevelopmentWidth * Screen.width,
								myTransform.localScale.y/ResolutionAdjuster._instance._GUIDevelopmentHeight * Screen.height);
		
		posBckp = myTransform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		
		if(_enabled) {
			// A depth of 0 leaves GUI.depth as it was.
			if(depth != 0) GUI.depth = depth;
			
			if(Popup.List(BoundingBox, ref showList, ref selectedIndex, new GUIContent(_name),
						 _dropDownList, _buttonStyle, "box", _style)) {
				
				if(selectedIndex != -1) {
					// The label becomes the picked text before the click is sent, so listeners can
					// read it from _name.
					_name = dropDownList[selectedIndex];
					EventManager._instance.TriggerButtonClick(gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// Wraps each string so Popup.List gets GUIContent entries. An empty dropDownList gives an
	/// empty array.
	/// </summary>
	public void CalculateGUIContents() {
		_dropDownList = new GUIContent[dropDownList.Length];
		for(int i=0; i<dropDownList.Length; i++) {
			_dropDownList[i] = new GUIContent(dropDownList[i]);
		}
	}
	
} // End of class
