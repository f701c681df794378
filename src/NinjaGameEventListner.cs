/*
 * Keeps one persistent object for a shoot event. The `_instance` getter creates a
 * "NinjaEventManager" object when none is stored, and `Awake` keeps the first copy across scene
 * loads. Listeners subscribe to `ShootEvent`, and `Trigger_ShootEvent` calls them when any are
 * attached.
 */
using UnityEngine;

public class NinjaGameEventListner : MonoBehaviour {

	// Singleton

	public static NinjaGameEventListner _instance {
		get{
			if(m_instance == null && !isDestroyed){
				// create event manager
				m_instance = new GameObject("NinjaEventManager").AddComponent<NinjaGameEventListner>();
			}

			return m_instance;
		}
	}
	private static NinjaGameEventListner m_instance;
	private static bool isDestroyed = false;
	
	void Awake () {
		if(m_instance == null)
			m_instance = this;
		else if(m_instance != this){
			Destroy (this.gameObject);
		}
		DontDestroyOnLoad(this.gameObject);
	}

	public delegate void SimpleDelegate();

	public event SimpleDelegate ShootEvent;
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger_ShootEvent()
	{
		if(ShootEvent != null)
		{
			ShootEvent();
		}
	}
}
