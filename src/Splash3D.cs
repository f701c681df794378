/*
 * Runs a two-image splash on this object's material. It fades the first texture in and out, swaps
 * in the second, fades that in and out, then loads the Login scene.
 */
using UnityEngine;

public class Splash3D : MonoBehaviour {
	public Texture splash1;
	public Texture splash2;
	
	float alpha = 0.2f;
	
	float alphaLimit = 1.0f;
	
	/// <summary>
	/// Stage 1 fades in, 2 fades out, 3 swaps the texture, 4 fades in, and 5 fades out and then
	/// loads Login.
	/// </summary>
	int splashStage = 1;
	
	float factor = 0.3f;
	
	void Awake()
	{
		renderer.material = new Material(Shader.Find ("Mobile/Transparent/Vertex Color"));
		
		renderer.material.mainTexture = splash1;
		
		Color color = Color.white;
		
		renderer.material.SetColor( "_Color", color);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(splashStage == 1)
		{
			// At 0.3 per second, going from 0.2 to past 1.1 takes about 3 seconds. Stage 2 fades
			// at twice that rate, about 1.7 seconds from 1.0 to below 0.
			alpha += Time.deltaTime * factor;
		
			renderer.material.SetColor( "_Color" , new Color(0.5f,0.5f,0.5f,alpha));
			
			if(alpha > 1.1f)
			{
				splashStage++;
				alpha = 1.0f;
			}
		}
		else if(splashStage == 2)
		{
			alpha -= Time.deltaTime * factor * 2;
		
			renderer.material.SetColor( "_Color" , new Color(0.5f,0.5f,0.5f,alpha));
			
			if(alpha < 0.0f)
			{
				splashStage++;
				alpha = 0.2f;
			}			
		}
		else if(splashStage == 3)
		{
			// Lasts a single frame: it swaps the texture with alpha back at 0.2 and moves on.
			renderer.material.mainTexture  = splash2;
			
			renderer.material.SetColor( "_Color" , new Color(0.5f,0.5f,0.5f,alpha));
			
			splashStage++;
		}
		else if(splashStage == 4)
		{
			alpha += Time.deltaTime * factor * 2;
		
			renderer.material.SetColor( "_Color" , new Color(0.5f,0.5f,0.5f,alpha));
			
			if(alpha > 1.1f)
			{
				alpha = 1.0f;
				splashStage++;
			}
		}
		else if(splashStage == 5)
		{
			alpha -= Time.deltaTime * factor;
		
			renderer.material.SetColor( "_Color" , new Color(0.5f,0.5f,0.5f,alpha));
			
			if(alpha < 0.0f)
			{
				// splashStage stays at 5, so this call repeats each frame until the scene changes.
				Application.LoadLevel("Login");
			}
			
		}
		
	}
}
