/*
 * Makes a sprite act as an on/off switch: a press inside its viewport-space box followed by a
 * release toggles _value, saves it to PlayerPrefs and reports it through EventManager. Its
 * TextureComponent shows the selected texture while the value differs from the inspector default,
 * and Start restores a saved value when a key name is set.
 */
using UnityEngine;

[RequireComponent (typeof (TextureComponent))]
public class ToggleButtonComponent : MonoBehaviour 
{
	[SerializeField]
	public string _selectedTexture;
	
	private Transform myTransform;
	
	private TextureComponent _textureComponent;
	
	public Rect _boundingBox;

	public bool _value;

	private bool _selected;
	private float _width;
	private float _height;

	private bool default_value;
	public string PlayerPrefKeyName = string.Empty;

	#region BUILT IN FUNCTIONS
	
	void Awake()
	{
		myTransform = transform;
		// Scale divided by the development resolution gives the size as a fraction of the screen,
		// which matches the viewport units of the box built in Start.
		_width = myTransform.localScale.x / ResolutionAdjuster._instance._developmentWidth;
		_height = myTransform.localScale.y / ResolutionAdjuster._instance._developmentHeight;
		// Taken before Start reads PlayerPrefs. Start, OnEnable and OnGUI show the selected texture
		// whenever the value differs from this inspector default.
		default_value = _value;
	}
	
	// Use this for initialization
	void Start () 
	{
		_textureComponent = GetComponent<TextureComponent>();
		Vector3 _viewportPosition = Camera.main.WorldToViewportPoint(myTransform.position);
		_boundingBox = 	new Rect(_viewportPosition.x- _width/2.0f, _viewportPosition.y - _height/2.0f, _width,_height);

		if (PlayerPrefKeyName != string.Empty)
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so a toggle that was never saved
			// reads false.
			_value = (PlayerPrefs.GetInt (PlayerPrefKeyName) == 1) ? (true) : (false);
			if(default_value != _value)
			{
				_textureComponent.ChangeTemporaryTexture (_selectedTexture);
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Unity runs OnEnable before Start, so the texture component is fetched here if Start has not
	/// yet stored it.
	/// </summary>
	void OnEnable()
	{
		if(_textureComponent == null)
		{
			_textureComponent = GetComponent<TextureComponent>();
		}
		if(default_value != _value)
		{
			_textureComponent.ChangeTemporaryTexture(_selectedTexture);
		}
		else
		{
			_textureComponent.LoadOriginalTexture();
		}
	}

	void OnGUI()
	{
		if (Event.current.type == EventType.MouseDown && _textureComponent._enabled && _boundingBox.Contains (FrameworkUtilitiesManager._touchPoint)) 
			{
				_selected = true;
				EventManager._instance.TriggerButtonSelect (this.gameObject);
			}
		
		// A release anywhere toggles the value only after a press that landed inside the box;
		// otherwise _selected stays false.
		if (Event.current.type == EventType.MouseUp  )
		{
			if(_textureComponent._enabled)
			{
				if(_selected)
				{
					_value = !_value;
					PlayerPrefs.SetInt (PlayerPrefKeyName, (_value==true) ? (1) : (0));
					EventManager._instance.TriggerButtonClick(this.gameObject);
					if(default_value != _value)
					{
						_textureComponent.ChangeTemporaryTexture(_selectedTexture);
					}
					else
					{
						_textureComponent.LoadOriginalTexture ();
					}
					_selected = false;
				}
			}
		}
	}
	#endregion
}
