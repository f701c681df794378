/*
 * Central event hub kept alive across scene loads as a single instance. Components such as buttons
 * and physics objects call the Trigger methods, which forward to whatever handlers are subscribed
 * to the matching event and do nothing when none are. On application quit the subscriber lists are
 * cleared and the lazy getter stops creating new instances.
 */
using UnityEngine;
using FarseerPhysics.Dynamics.Contacts;

public class EventManager : MonoBehaviour 
{
    private static EventManager m_instance;
    /// <summary>
    /// Set on application quit so the _instance getter stops creating a new EventHandler object
    /// while the scene is being torn down.
    /// </summary>
    private static bool isDestroyed=false;
    //Delegates Definition
    public delegate void GameObjectBasedDelegate(GameObject obj);
	public event GameObjectBasedDelegate _buttonClick;
    public event GameObjectBasedDelegate _buttonSelect;

    public event GameObjectBasedDelegate _dragStart;
    public event GameObjectBasedDelegate _dragEnd;

    public delegate void NonParameterizedDelegate();
    public event NonParameterizedDelegate _timeUp;

    public event NonParameterizedDelegate _postRender;

    public delegate void B2DCollision(GameObject obj1, GameObject obj2, Contact _contact);
    public event B2DCollision _collision;

    #region Properties
    public static EventManager _instance
    {
        get
        {
            if (m_instance == null && !isDestroyed)
			{
		        // Created on first access when no instance exists yet; AddComponent runs Awake
		        // right away, which registers it as m_instance.
		        m_instance = new GameObject ("EventHandler").AddComponent<EventManager> ();
			}
            return m_instance;
        }
    }
    #endregion
    #region UnityInheritedFunctions
    void Awake()
    {
        if (m_instance == null)
        {

            m_instance = this;

        }
        else if (m_instance != this)
        {
            // Any later copy, such as one placed in a newly loaded scene, is destroyed so only the
            // first instance handles events.
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    #endregion

    #region CollisionEventStuff
    public void TriggerCollision(GameObject obj1,GameObject obj2,Contact _contact)
    {
        if (_collision != null)
            _collision(obj1, obj2, _contact);
    }
    #endregion

    #region ButtonEventStuff

    public void RemoveButtonClick(GameObjectBasedDelegate function)
    {
        if (_buttonClick != null)
            _buttonClick -=function;
    }

    public void TriggerButtonClick(GameObject _obj)
    {
        if (_buttonClick != null)
            _buttonClick(_obj);
    }

    public void TriggerButtonSelect(GameObject _obj)
    {
        if (_buttonSelect != null)
            _buttonSelect(_obj);
    }
    #endregion

    #region DragEventStuff
    public void TriggerDragStart(GameObject _obj)
    {
        if (_dragStart != null)
            _dragStart(_obj);
    }

    public void TriggerDragEnd(GameObject _obj)
    {
        if (_dragEnd != null)
            _dragEnd(_obj);
    }
    #endregion

    #region MiscEvent
    public void TriggerTimeUp()
    {
        if (_timeUp != null)
            _timeUp();
    }

    public void TriggerPostRender()
    {
        if (_postRender != null)
            _postRender();
    }

    void OnApplicationQuit()
    {
        // Set before the check below so reading _instance there cannot create a new object.
        isDestroyed=true;
					if(enabled && ReferenceEquals(_instance,this))
						{
					
					_buttonClick=null;
					_buttonSelect=null;
					_dragEnd=null;
					_dragStart=null;
					_postRender=null;
					_timeUp=null;
						}

    }
    void OnLevelWasLoaded(int levelIndex)
    {

    }
    #endregion
}
