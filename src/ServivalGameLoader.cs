/*
 * Shows a full-screen loading backdrop and loads the next scene asynchronously. `start` sets
 * `isLoading`, which `OnGUI` watches to draw the backdrop. The coroutine then clears that flag
 * once the load reports done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.iGUISampleGame;

public class ServivalGameLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	#region loading
	private AsyncOperation async = null;
	bool isLoading = false;
	public GUIStyle bg;
	void OnGUI(){
		if(isLoading){
			// The box spans the whole screen with the `bg` style and holds no text, so it hides
			// everything while the load runs.
			GUI.Box(new Rect(0,0,Screen.width, Screen.height), string.Empty, bg);
		}
	}
	public void start(){
		print("start load game scene ");
		isLoading = true;
		// The ARCADE game mode value is used directly as the scene index for `LoadLevelAsync`.
		StartCoroutine(_Start(Main.Game.GameMode.ARCADE));
	}
	IEnumerator _Start(int _level)
	{
		Debug.Log ("wait");
		yield return new WaitForSeconds (0);
		Debug.Log ("Loading... ");
		async = Application.LoadLevelAsync (_level);
		while (!async.isDone) {
			Debug.Log (string.Format ("Loading {0}%", (async.progress * 100)));
			yield return null;
		}
		Debug.Log ("Loading complete");
		isLoading = false;
		yield return async;
	}
}
	#endregion
