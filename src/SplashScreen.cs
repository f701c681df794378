/*
 * Shows two splash textures on the first two children, swapping them after 3 seconds while a black
 * full-screen fader grows more opaque. After 6 seconds it loads Login and spawns profilePrefab.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {
	
	public Texture[] splashScreens;
	
	public float activeTime;
	
	public Transform profilePrefab;

	public GUITexture fader;
	
	float elapsedTime = 0.0f;
	
	int count = 0;
	
	Color faderColor;
	
	void Start()
	{
		// Needs at least two children and two entries in splashScreens.
		Invoke("ChangeSplash",3.0f);

		count = transform.GetChildCount();	
		
		transform.GetChild(0).gameObject.renderer.enabled = true;
		
		transform.GetChild(0).gameObject.renderer.material.mainTexture = splashScreens[0];

		fader.pixelInset = new Rect(0,0,Screen.width,Screen.height);

		faderColor = new Color(0.0f,0.0f,0.0f,20.0f / 255.0f);

	}
	
	void Update()
	{
		// Alpha grows per frame, not per second, so the fade speed depends on frame rate.
		faderColor.a += 0.001f;
		fader.color = faderColor;
		elapsedTime += Time.deltaTime;
		
		if(elapsedTime > 6.0f)
		{
			Application.LoadLevel("Login");
			
			Instantiate(profilePrefab);
		}
	}
	
	void ChangeSplash()
	{
		transform.GetChild(0).gameObject.renderer.enabled = false;
		
		transform.GetChild(1).gameObject.renderer.enabled = true;
		
		transform.GetChild(1).gameObject.renderer.material.mainTexture = splashScreens[1];
	}

}
