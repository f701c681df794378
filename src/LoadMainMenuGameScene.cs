/*
 * After start(), OnGUI's next pass loads MainMenuScene by name and clears isReloading so this
 * happens once. Separately, a coroutine waits three seconds, then loads build index 1
 * asynchronously and logs its progress each frame.
 */
using UnityEngine;
using System.Collections;

public class LoadMainMenuGameScene : MonoBehaviour
{
	private AsyncOperation async = null;
	private bool isLoading = false;
	private bool isReloading = false;
	public GUIStyle bg;

	// Use this for initialization
	void Start () {
		print ("LoadMainMenuGameScene");

		isLoading = true;
	}

	void OnGUI()
	{
		if(isReloading == true)
		{
			Application.LoadLevel("MainMenuScene");
			isReloading = false;
		}
	}
	
	public void start ()
	{
		print ("start load game scene ");
		isReloading = true;
		StartCoroutine(_Start(1));
	}
	
	IEnumerator _Start(int _level) {
		Debug.Log("wait");
		yield return new WaitForSeconds (3f);
		Debug.Log("Loading... ");
		async =  Application.LoadLevelAsync(_level);
		while (!async.isDone) {
			Debug.Log(string.Format("Loading {0}%",  async.progress * 100));
			yield return null;
		}
		
		Debug.Log("Loading complete");
		isLoading = false;  
		yield return async;
	}
}
