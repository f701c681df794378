/*
 * Persistent singleton that shows a modal IMGUI window holding a message and one or two buttons.
 * Callers supply the message, button names and titles through a Show method, and the window
 * appears on the next OnGUI. When a button is pressed, the GameObject is briefly renamed to that
 * button's name and a click is sent to EventManager. Start turns the inspector's fractional
 * margin, button size and button offset into pixels.
 */
using UnityEngine;

public class GUIMessageBox : MonoBehaviour {
	
	private string message = string.Empty;
	public Vector2 _marign;
	public float verticalOffsetForMessage;
	
	public Vector2 _buttonSize;
	
	public Rect _boundingBox;
	
	int number_of_buttons;
	
	bool showMsgBox;
	
	public float yOffsetForButtons;
	
	private string[] buttonNames;
	private string[] buttonTitles;
	
	public string lastClickedButton;
	
	private static GUIMessageBox instance;
	
	public string _title;
	
	public Rect _labelRect;
	private Rect _buttonRect;
	
	private bool initateRecalculation;
	
	public GUISkin _skin;
	
	
	
	// Singleton property
	public static GUIMessageBox _instance {
		// Creates a host GameObject on first use if none exists in the scene yet.
		get {
			if (instance == null) {
				instance = (new GameObject("GUIMessageBox")).AddComponent<GUIMessageBox>();
			}
			return instance;
		}
	}
	
 
	void Awake() {
		// Check and set instance variable
		if (instance == null) {
			// A second copy's GameObject is destroyed so only one box exists. The surviving box
			// stays loaded across scene changes.
			instance = this;
		} else {
			Destroy(gameObject);
		}
		// Make top level parent transform
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization
	void Start () {
	
		// Fractions become pixels. For example, a margin of 0.1 on an 800x600 screen gives 80 by
		// 60, and a 640x480 box.
		_marign =  new Vector2(_marign.x * Screen.width, _marign.y * Screen.height); 
		
		_boundingBox = new Rect(_marign.x, _marign.y, 
								Screen.width - 2 * _marign.x, 
								Screen.height - 2 * _marign.y);
		
		_buttonSize = new Vector2(_buttonSize.x * _boundingBox.width,
								  _buttonSize.y * _boundingBox.height);
		
		yOffsetForButtons *= _boundingBox.height;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		
		if(showMsgBox) {
			GUI.skin = _skin;
			if(initateRecalculation) {
				
				// The label is measured inside OnGUI because CalcSize needs the skin. It runs once
				// per Show call, not every frame.
				Vector2 _size = GUI.skin.label.CalcSize(new GUIContent(message));
				print(_size);
				_labelRect = new Rect((_boundingBox.width- _size.x)/2, 
									   _boundingBox.height/3 - _size.y/2, _size.x,_size.y);
			
				_buttonRect = new Rect(0, _boundingBox.height/2 - _buttonSize.y + yOffsetForButtons,
									   _boundingBox.width ,_buttonSize.y);
				
				initateRecalculation = false;
			}
			
			GUI.depth = 1;
			GUI.Window( 1, _boundingBox, Window, _title);
			
			// Consuming mouse events keeps GUI drawn underneath from reacting while the box is
			// open.
			if(Event.current.isMouse)
			Event.current.Use();
			
		}
	}
	
	public void Window(int id) {
		
		 GUI.Label(_labelRect, message);
		
		GUI.BeginGroup(_buttonRect);
			
			// Each button is centred in an equal slot. For example, a box width of 640 with 2
			// buttons of width 100 gives slots of 320, and button 0 starts at x 110.
			float slotWidth = _boundingBox.width /number_of_buttons;
			
			for(int i=0;i<number_of_buttons;i++) {
				
				if(GUI.Button(new Rect(slotWidth * (i+1) - (slotWidth/2 + _buttonSize.x/2) , 0, _buttonSize.x, _buttonSize.y), buttonTitles[i])) {
					ButtonClicked(buttonNames[i]);
				}
			}
		GUI.EndGroup();
	}
	
	private void ButtonClicked(string _name) {
	
		// Listeners tell buttons apart by the GameObject's name, so the name is swapped for the
		// event and then restored.
		gameObject.name = _name;
		EventManager._instance.TriggerButtonClick(gameObject);
		gameObject.name = "GUIMessageBox";
		showMsgBox = false;
	}
	
	/// <summary>
	/// The layout is recalculated on the next OnGUI because the message and its size may have
	/// changed.
	/// </summary>
	public void ShowMessageBoxWithOneButton(string Message, string buttonName, string buttonTitle, string _messageBoxTitle = "", GUISkin skin = null) {

		 message = Message;
		 buttonNames = new string[1];
		 buttonNames[0] =  buttonName;
		 buttonTitles = new string[1];
		 buttonTitles[0] = buttonTitle ;
		
		_title = _messageBoxTitle;
		
		if(skin != null) _skin = skin;
	
		number_of_buttons = 1;
		showMsgBox = true;	
		
		initateRecalculation = true;
	}
	
	/// <summary>
	/// buttonNames and buttonTitles are parallel arrays, and index i's name is what a click
	/// reports.
	/// </summary>
	public void ShowMessageBoxWithTwoButton(string Message, string button1Name, string button1Title, string button2Name, string button2Title, string _messageBoxTitle = "", GUISkin skin = null) {
		
		message = Message;
		
		buttonNames  = new string[2];
		buttonNames[0] =  button1Name;
		buttonNames[1] = button2Name;
		
		buttonTitles = new string[2];
		
		buttonTitles[0] = button1Title ;
		buttonTitles[1] = button2Title ;
					
		_title = _messageBoxTitle;
		
		if(skin != null) _skin = skin;
		
		number_of_buttons = 2;
		showMsgBox = true;
		
		initateRecalculation = true;
	}
	
	public void OnLevelWasLoaded(int level) {
		
	} 
}
