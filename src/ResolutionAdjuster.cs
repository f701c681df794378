using UnityEngine;

/// <summary>
/// Converts the authoring resolution that positions and scales are written in into the main
/// camera's view. Other components read _instance in their own Awake, so this one wakes first.
/// </summary>
public class ResolutionAdjuster : MonoBehaviour
{
	public static ResolutionAdjuster _instance;

	public float _developmentWidth = 1024;
	public float _developmentHeight = 768;
	public float _GUIDevelopmentWidth = 1024;
	public float _GUIDevelopmentHeight = 768;
	[HideInInspector]
	public float _worldWidth;
	[HideInInspector]
	public float _worldHeight;

	void Awake ()
	{
		_instance = this;
		// The view in world units: an orthographic camera shows twice its size in height, and
		// the screen's aspect gives the width.
		_worldHeight = Camera.main.orthographicSize * 2;
		_worldWidth = _worldHeight * Screen.width / Screen.height;
	}
}
