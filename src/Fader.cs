using UnityEngine;

public class Fader : MonoBehaviour {

	Color mainColor;
	int fadeDir=1;
	public string _levelName=string.Empty;
	public float _time;
	public float _waitTime=0.1f;
	bool isGUI;
	// Use this for initialization
	void Start () {
		mainColor=Color.white;
		mainColor.a=0;

		if(guiTexture!=null)
		{
			isGUI=true;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha rises to 1 over _time seconds, then falls over _time seconds. For example, _time 2
		// reaches full alpha at about 2 s and drops below 0 at about 4 s.
		mainColor.a += fadeDir * Time.deltaTime * (1/_time);
		if(isGUI)
		{
			guiTexture.color=mainColor;
		}else
		{
		renderer.material.color=mainColor;
		}
		
		if(mainColor.a >=1)
			fadeDir=-1;
		
		// Once faded back out, this disconnects, loads the level after _waitTime and stops fading.
		if(mainColor.a <0)
		{
			Network.Disconnect();
			Invoke("LoadTargetLevel",_waitTime);
			enabled=false;
		}
		
	}
	
	void LoadTargetLevel()
	{
		
		// An empty level name means the fade ends without changing scene.
		if(_levelName !=string.Empty)
		{
		Application.LoadLevel(_levelName);
		}
	}
}
