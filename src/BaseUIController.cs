/*
 * Fetches the current Android activity through the UnityPlayer Java class, only when
 * StatisticManager.s_jo is still null, stores it there and logs whether that worked.
 */
using UnityEngine;

public class BaseUIController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		print ("--------------------------------------------BaseUIController");
		if (StatisticManager.s_jo == null) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			
			StatisticManager.s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			if (StatisticManager.s_jo == null) {
				Debug.LogError("get static object fail ***");
			} else {
				Debug.Log("jni init finish");
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
