/*
 * Turns a textured object into a clickable, optionally draggable button by hit-testing pointer
 * positions against a cached viewport-space rectangle. Awake and Resized size the rectangle from
 * the transform scale, and Start, Moved and Resized centre it on the object's viewport position,
 * so the rectangle stays correct only if moves and scale changes go through MoveTo, Resize or
 * Moved. OnGUI turns mouse down, drag and up into select, click, drag-start and drag-end events on
 * EventManager, and swaps the TextureComponent to a down-state texture while pressed.
 */
using UnityEngine;

[RequireComponent (typeof(TextureComponent))]
public class ButtonComponent : MonoBehaviour {

    private TextureComponent _textureComponent;
    private float _width;
    private float _height;
    private Transform myTransform;
    private Rect _boundingBox;

    //States
    private bool _selected;
    public string _downStateTexture;
    public bool isDragable;
    public bool allowDownStateChange = true;
    private bool dragAccepted;
    public bool neglectAlpaPixels;
    public bool enableOther;
    public GameObject otherObj;
    /// <summary>
    /// Minimum pointer travel before a press on a draggable button becomes a drag; Awake divides it
    /// by 100, so the default 1 becomes 0.01 in the same units as the touch points.
    /// </summary>
    public float dragNegotiationValue=1;
	// Use this for initialization
	
	void Awake () 
    {

        myTransform=transform;
		print (ResolutionAdjuster._instance._developmentWidth);
		// Width and height are fractions of the development resolution; for example a scale x of
		// 200 with a development width of 800 gives 0.25.
		_width=myTransform.localScale.x/ResolutionAdjuster._instance._developmentWidth;
		_height=myTransform.localScale.y/ResolutionAdjuster._instance._developmentHeight;
		dragNegotiationValue /= 100;
	}

    void Start()
    {
        _textureComponent = GetComponent<TextureComponent>();
		
		Vector3 viewportPoint=Camera.main.WorldToViewportPoint(myTransform.position);
		
		// The rectangle is centred on the object's viewport position: with x at 0.5 and width 0.25
		// it spans 0.375 to 0.625.
		_boundingBox= new Rect(viewportPoint.x - _width/2, viewportPoint.y -_height/2,_width,_height);


    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Moved()
    {
		Vector3 viewportPoint=Camera.main.WorldToViewportPoint(myTransform.position);
		_boundingBox= new Rect(viewportPoint.x - _width/2, viewportPoint.y -_height/2 ,_width,_height);
    }

    public void Resized()
    {
		_width=myTransform.localScale.x/ResolutionAdjuster._instance._worldWidth;
		_height=myTransform.localScale.y/ResolutionAdjuster._instance._worldHeight;

		Vector3 viewportPoint=Camera.main.WorldToViewportPoint(myTransform.position);
		
		_boundingBox= new Rect(viewportPoint.x - _width/2, viewportPoint.y -_height/2,_width,_height);
    }

    public void Deselect()
    {
		_selected = false;
    }

    /// <summary>
    /// On a draggable button the next drag event moves it with no threshold, and the next mouse up
    /// ends the drag instead of firing a click.
    /// </summary>
    public void SetAsDragTarget()
    {
        _selected = true;
        dragAccepted = true;
    }


    public void Resize(Vector3 _newScale)
    {
        myTransform.localScale = _newScale;
        Resized();
    }
    public void Resize(float x, float y, float z)
    {
        myTransform.localScale = new Vector3(x, y, z);
        Resized();
    }
    //*---------------------------------------------------------------------------*

    public void MoveTo(Vector3 _newPosition)
    {
        myTransform.localPosition = _newPosition;
        Moved();
    }
    public void MoveTo(float x, float y, float z)
    {
        myTransform.localPosition = new Vector3(x, y, z);
        Moved();
    }

    /// <summary>
    /// Turning the down-state display off also restores the original texture at once, so a button
    /// held at that moment does not keep its down look.
    /// </summary>
    public void ChangeDownStateDisplay(bool _state)
    {
        allowDownStateChange = _state;

        if (!_state)
        {
            _textureComponent.LoadOriginalTexture();
        }
    }

    void OnGUI()
    {
        // A press only counts when the texture is enabled and the touch point lies inside the
        // cached rectangle.
        if (Event.current.type == EventType.MouseDown && _textureComponent._enabled && _boundingBox.Contains(FrameworkUtilitiesManager._touchPoint))
		{
			
            if (!neglectAlpaPixels)
            {
                _selected = true;
                EventManager._instance.TriggerButtonSelect(gameObject);

                if (allowDownStateChange)
                {
                    _textureComponent.ChangeTemporaryTexture(_downStateTexture);
                }
            }
            else
            {
                // The touch point is mapped to 0..1 coordinates inside the rectangle so the
                // texture's alpha can be sampled there; a fully transparent pixel leaves the
                // button unselected.
                float x = (FrameworkUtilitiesManager._touchPoint.x - _boundingBox.x) / _boundingBox.width;
                float y = (FrameworkUtilitiesManager._touchPoint.y - _boundingBox.y) / _boundingBox.height;

                if ((renderer.material.mainTexture as Texture2D).GetPixelBilinear(x,y).a != 0)
                {
                    _selected = true;
                    EventManager._instance.TriggerButtonSelect(gameObject);

                    if (allowDownStateChange)
                    {
                        _textureComponent.ChangeTemporaryTexture(_downStateTexture);
                    }
                }
                else
                {
                    _selected = false;
                }
            }
		}

        if (Event.current.type == EventType.MouseUp && _textureComponent._enabled)
		{
            // A click fires only if the press started on this button and did not turn into a drag.
            if (_selected && !dragAccepted)
			{
                EventManager._instance.TriggerButtonClick(gameObject);
                if (allowDownStateChange)
                {
                    _textureComponent.LoadOriginalTexture();
                }
				
				_selected=false;
			}
            if (isDragable && !FrameworkUtilitiesManager.isPaused && dragAccepted)
            {

                // The button now sits where the drag left it, so the rectangle is recomputed
                // before the drag-end event.
                Moved();

                _selected = false;
                EventManager._instance.TriggerDragEnd(gameObject);
                dragAccepted = false;
            }
		}

        if (Event.current.type == EventType.mouseDrag && !FrameworkUtilitiesManager.isPaused)
        {
            if (_selected && !isDragable)
            {
                // A non-draggable button is released, with no click, once the pointer leaves its
                // rectangle while held.
                if (!_boundingBox.Contains(FrameworkUtilitiesManager._currentPoint))
                {
                    _selected = false;

                    if (allowDownStateChange)
                    {
                        _textureComponent.LoadOriginalTexture();
                    }
                }
            }
            else if (_selected && isDragable)
            {
                if (!dragAccepted)
                {
                    // The drag starts only when the distance from the press point to the current
                    // point exceeds dragNegotiationValue.
                    if ((FrameworkUtilitiesManager._touchPoint - FrameworkUtilitiesManager._currentPoint).magnitude > dragNegotiationValue)
                    {
						
                        dragAccepted = true;
                        EventManager._instance.TriggerDragStart(gameObject);
                        if (allowDownStateChange)
                        {
                            _textureComponent.LoadOriginalTexture();
                        }
                    }
                }
                else
                {

                    // The z distance from camera to object is passed so the object follows the
                    // mouse at its own depth.
                    myTransform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, myTransform.position.z - Camera.main.transform.position.z));

                }
            }
        }
    }

    public bool IsSelected()
    {
        return _selected;
    }

    public bool isMouseInsideAlphaPart()
    {
        // Same alpha test as a press, but against the current pointer position and without
        // changing any state.
        if (_textureComponent._enabled && _boundingBox.Contains(FrameworkUtilitiesManager._currentPoint))
        {
            float x = (FrameworkUtilitiesManager._currentPoint.x - _boundingBox.x) / _boundingBox.width;
            float y = (FrameworkUtilitiesManager._currentPoint.y - _boundingBox.y) / _boundingBox.height;

            if ((renderer.material.mainTexture as Texture2D).GetPixelBilinear(x, y).a != 0)
            {
                return true;
            }
        }

        return false;
    }

    public bool Contains(Vector2 _point)
    {
        if(_boundingBox.Contains(_point))
        {
            return true;
        }

        return false;
    }
    public Rect GetBoundingBox()
    {
        return _boundingBox;
    }
}
