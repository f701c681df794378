/*
 * Once start() is called, loads the scene whose build index is Main.Game.GameMode.STORY
 * asynchronously, drawing a full-screen box in the bg style until the load reports done.
 */
using UnityEngine;
using System.Collections;
using com.iGUISampleGame;

public class LoadGameScene : MonoBehaviour
{

	private AsyncOperation async = null;
	private bool isLoading = false;
	 
	public GUIStyle bg;
	
	public void start ()
	{
		isLoading = true;
		StartCoroutine(_Start(Main.Game.GameMode.STORY));
	}
	
	IEnumerator _Start(int _level) {
		yield return new WaitForSeconds (0f);
		async = Application.LoadLevelAsync(_level);
		while (!async.isDone) {
			yield return null;
		}
		
		isLoading = false;  
		yield return async;
	}

	void OnGUI()
	{
	 

		if(isLoading)
		{
			GUI.Box( new Rect( 0 ,0 , Screen.width , Screen.height ) , string.Empty, bg);
		}
	}
}
