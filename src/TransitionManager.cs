/*
 * Plays scripted moves in stages: each TransitionObject moves one object along world x or y to a
 * target coordinate over a set time, and entries sharing a _priority move together. Start gathers
 * the automatically triggered entries, enables and starts the priority-0 group and records the
 * highest priority. Update advances the current group every frame. Once all of its members have
 * arrived, FetchNextObject builds the next group or pauses. A single instance is kept in
 * _instance, and a later copy destroys its own GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class TransitionManager : MonoBehaviour {
	
    private const float                     DefaultPriorityDelay        = 0.2f;
    public  List<TransitionObject>          transitionObjectList;
    
    //---------------------------------SINGLETON PATTERN-------------------------------------
    public  static  TransitionManager       _instance;
    //---------------------------------ATTRIBUTES--------------------------------------------------
    private int             maxProiority;
    /// <summary>
    /// Priority of the group now moving; it only grows, one step each time a group finishes.
    /// </summary>
    private int             currentPriority;
    private List<TransitionObject> currentGroup;
    
    /// <summary>
    /// Signed speed in units per second, one slot for each currentGroup entry at the same index, so
    /// it is rebuilt whenever currentGroup is replaced. For example a target x of 5 from x 1 over a
    /// _time of 2 gives 2.
    /// </summary>
    private float[]         transitionValueForEachSecond;
    
    private bool            currentSequenceCompleted;
    
    /// <summary>
    /// While this is true, Update does nothing.
    /// </summary>
    private bool            temporaryTransitionPause;
    
    private bool            autoTriggerListOver;
    /// <summary>
    /// Index in autoTriggerList of the last member of the current group, used to look at the entry
    /// that follows it.
    /// </summary>
    private int             currentIndex;
    private List<TransitionObject>    autoTriggerList;
    //-----------------------------INITIAL UNITY CALLBACKS-----------------------------
    void Awake()
    {
        if(_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    
	// Use this for initialization
	void Start () {
		autoTriggerList = new List<TransitionObject>();
        currentGroup = new List<TransitionObject>();
        foreach(TransitionObject i in    transitionObjectList)
        {
            // Entries with _triggerAutomatically false never join autoTriggerList, so this manager
            // never moves them.
            if(i._triggerAutomatically)
            {
                autoTriggerList.Add(i);
                if(i._priority == 0)
                {
                    currentGroup.Add(i);
                    currentIndex = autoTriggerList.IndexOf(i);
                    // Priority-0 objects are enabled at once; later groups are enabled only when
                    // their turn comes.
                    i._targetObject.GetComponent<TextureComponent>().Enable();
                }
                if(maxProiority < i._priority)
                {
                    maxProiority = i._priority;
                }
            }
        }
        
        transitionValueForEachSecond = new float[currentGroup.Count];
        for(int i = 0; i < currentGroup.Count; i++)
        {
            if(currentGroup[i]._transitionType == TransitionType.X_Axis)
            {
                transitionValueForEachSecond[i] = (currentGroup[i]._targetValue - currentGroup[i]._targetObject.transform.position.x)/currentGroup[i]._time;
            }
            else if(currentGroup[i]._transitionType == TransitionType.Y_Axis)
            {
                transitionValueForEachSecond[i] = (currentGroup[i]._targetValue - currentGroup[i]._targetObject.transform.position.y)/currentGroup[i]._time;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        if(!temporaryTransitionPause)
        {
            for(int i = 0; i < currentGroup.Count; i++)
            {
                if(!currentGroup[i]._isCompleted)
                {
                    switch(currentGroup[i]._transitionType)
                    {
                        case TransitionType.X_Axis:
                            // Arrival means the object has reached the target in its direction of
                            // travel, or stands on it already. It is then snapped exactly onto it.
                            if((transitionValueForEachSecond[i] >= 0 && currentGroup[i]._targetObject.transform.position.x >= currentGroup[i]._targetValue ) || 
                                    (transitionValueForEachSecond[i] < 0 && currentGroup[i]._targetObject.transform.position.x < currentGroup[i]._targetValue))
                            {
                                currentGroup[i]._targetObject.transform.position = new Vector3(currentGroup[i]._targetValue, currentGroup[i]._targetObject.transform.position.y, currentGroup[i]._targetObject.transform.position.z);
                                currentGroup[i]._isCompleted = true;
                                // An object that carries a ButtonComponent is told through Moved
                                // once it has arrived.
                                if(currentGroup[i]._targetObject.GetComponent<ButtonComponent>())
                                {
                                    currentGroup[i]._targetObject.GetComponent<ButtonComponent>().Moved();
                                }
                            }
                            else
                            {
                                // The step is speed times Time.deltaTime, so the move takes about
                                // _time seconds whatever the frame rate. The last step can go past
                                // the target, and the next frame's check snaps it back.
                                currentGroup[i]._targetObject.transform.position = new Vector3(currentGroup[i]._targetObject.transform.position.x + transitionValueForEachSecond[i] * Time.deltaTime, currentGroup[i]._targetObject.transform.position.y, currentGroup[i]._targetObject.transform.position.z);
                            }
                            break;
                        case TransitionType.Y_Axis:
                            if((transitionValueForEachSecond[i] >= 0 && currentGroup[i]._targetObject.transform.position.y >= currentGroup[i]._targetValue ) || 
                                    (transitionValueForEachSecond[i] < 0 && currentGroup[i]._targetObject.transform.position.y < currentGroup[i]._targetValue))
                            {
                                currentGroup[i]._targetObject.transform.position = new Vector3(currentGroup[i]._targetObject.transform.position.x, currentGroup[i]._targetValue, currentGroup[i]._targetObject.transform.position.z);
                                currentGroup[i]._isCompleted = true;
								if(currentGroup[i]._targetObject.GetComponent<ButtonComponent>())
								{
									currentGroup[i]._targetObject.GetComponent<ButtonComponent>().Moved();
								}
                            }
                            else
                            {
                                currentGroup[i]._targetObject.transform.position = new Vector3(currentGroup[i]._targetObject.transform.position.x, currentGroup[i]._targetObject.transform.position.y+ transitionValueForEachSecond[i] * Time.deltaTime, currentGroup[i]._targetObject.transform.position.z);
                            }
                            break;
                    }
                }
            }
            
            // The loop returns at the first unfinished member, so the next group is fetched only
            // when every member has arrived. An empty group, such as when there are no priority-0
            // entries, counts as finished at once.
            currentSequenceCompleted = true;
            foreach(TransitionObject i in currentGroup)
            {
                if(!i._isCompleted)
                {
                    currentSequenceCompleted = false;
                    return;
                }
            }
            
            if(currentSequenceCompleted)
            {
                currentSequenceCompleted = false;
                FetchNextObject();
            }
        }
	}
    void FetchNextObject()
    {
        currentPriority++;
        if(currentPriority <= maxProiority)
        {
            // Looks at the entry right after the last member of the finished group. If its
            // priority is above the new currentPriority, that priority number is unused: Update
            // pauses for DefaultPriorityDelay, then finds the group still complete and calls here
            // again. With priorities 0 and 2, the step to 1 costs 0.2 s before group 2 starts.
            // This entry names the next priority only when autoTriggerList is in ascending
            // priority order.
            if(autoTriggerList[currentIndex + 1]._priority > currentPriority)
            {
                temporaryTransitionPause = true;
                Invoke("TransitionGapManagement",DefaultPriorityDelay);
            }
            else
            {
                currentGroup = new List<TransitionObject>();
                foreach(TransitionObject i in autoTriggerList)
                {
                    if(i._priority == currentPriority)
                    {
                        currentGroup.Add(i);
                        i._targetObject.GetComponent<TextureComponent>().Enable();
                        // Entries are visited in list order, so this ends as the index of the
                        // group's last member.
                        currentIndex = autoTriggerList.IndexOf(i);
                    }
                }
            
                transitionValueForEachSecond = new float[currentGroup.Count];
                for(int i = 0; i < currentGroup.Count; i++)
                {
                    if(currentGroup[i]._transitionType == TransitionType.X_Axis)
                    {
                        transitionValueForEachSecond[i] = (currentGroup[i]._targetValue - currentGroup[i]._targetObject.transform.position.x)/currentGroup[i]._time;
                    }
                    else if(currentGroup[i]._transitionType == TransitionType.Y_Axis)
                    {
                        transitionValueForEachSecond[i] = (currentGroup[i]._targetValue - currentGroup[i]._targetObject.transform.position.y)/currentGroup[i]._time;
                    }
                }
            }
        }
        else
        {
            // Past maxProiority the pause is never lifted, so Update does nothing after the last
            // group.
            temporaryTransitionPause = true;
        }
    }
    void TransitionGapManagement()
    {
        temporaryTransitionPause = false;
    }
}
/// <summary>
/// One scripted move: _targetObject travels along its _transitionType axis to the world coordinate
/// _targetValue over _time seconds, starting when its _priority group comes up. TransitionManager
/// sets _isCompleted on arrival and never clears it, so an entry moves only once.
/// </summary>
[System.Serializable]
public class TransitionObject
{
    public GameObject       _targetObject;
    public float            _time = 1.0f;
    public float            _targetValue;
    public TransitionType   _transitionType;
    public int              _priority;
    public bool             _triggerAutomatically = true;
    public bool             _isCompleted;
}
