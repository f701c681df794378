/*
 * Once start() is called, loads build index 1 asynchronously, covering the screen with a box in
 * the bg style until the load is done; Start does nothing.
 */
using UnityEngine;
using System.Collections;

public class LoadMainMenuScript : MonoBehaviour
{
	private AsyncOperation async = null;
	private bool isLoading = false;
	 
	public GUIStyle bg;
	
	// Use this for initialization
	void Start () {
		
	}


	
	void OnGUI()
	{
	 
		
		if(isLoading == true)
		{
			GUI.Box( new Rect( 0 ,0 , Screen.width , Screen.height ) , string.Empty, bg);
		}
	}
	
	public void start ()
	{
		print ("start load game scene ");
		isLoading = true;
		StartCoroutine(_Start(1));
	}
	
	IEnumerator _Start(int _level) {
		yield return new WaitForSeconds (0f);
		Debug.Log("Loading... ");
		async =  Application.LoadLevelAsync(_level);
		while (!async.isDone) {
			yield return null;
		}
		
		isLoading = false;  
		yield return async;
	}
}
