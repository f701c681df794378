using UnityEngine;

/// <summary>
/// simple game clock
/// </summary>
public class TimeManager : MonoBehaviour
{
	public TimerType _timerType;		// count down or up timer
	public TimerState _timerState;		// state of the timer: paused, ended, or working
	public float _time;					// the actual amount of time measured in seconds left on the timer
	public float OriginalTime;

    
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (_timerState == TimerState.Active)
        {
            // Ending triggers TriggerTimeUp once, because the state leaves Active in the same
            // frame; _time may drop slightly below zero.
            _time -= Time.deltaTime;
            if (_time <= 0)
            {
                EventManager._instance.TriggerTimeUp();
                _timerState = TimerState.Ended;
            }
        }
     	
	}
	
	public void StartTimer()
	{
		_timerState = TimerState.Active;
	}
	
	/// <summary>
	/// This only sets the amount; the timer still needs StartTimer() to run, and OriginalTime is
	/// left unchanged.
	/// </summary>
	public void StartTimer(float time)
	{
		_time = time;
	}
	
	public string GetDisplayTime()
	{
		float displayTime;
		if(_timerType == TimerType.CountDown)
			displayTime = _time;
		else
			displayTime = OriginalTime - _time;
		
		// Count-up time is OriginalTime minus the remaining time. Minutes take Abs but seconds do
		// not, so negative values show a negative seconds part, e.g. -5 gives "00:-05".
		int minutes = (int)Mathf.Abs(displayTime/60);
		int seconds = (int)displayTime%60;
		return minutes.ToString("00") + ":" + seconds.ToString("00");
	}
	
	public float GetCalcTime()
	{
		float calcTime;
		if(_timerType == TimerType.CountDown)
			calcTime = _time;
		else
			calcTime = OriginalTime - _time;
		return calcTime;
	}
	
	public void Pause()
	{
		_timerState = TimerState.Paused;
	}
	
	public void Resume()
	{
		_timerState = TimerState.Active;
	}
	
	public void Stop()
	{
		_timerState = TimerState.Ended;
	}

}
