using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Resource loader.
/// DONT FORGET TO PUT THIS in main scene with setUp script attach
/// </summary>
public class ResourceLoader : MonoBehaviour {
	public List<string> _resourcesToLoad;
	public List<Texture> _keepInMemmory;
	private static ResourceLoader _instance;
	private List<Object> allAssets;
	// Use this for initialization
	void Awake () {
		//set up 
		Resources.UnloadUnusedAssets();
		// The first loader survives scene changes, and any later copy destroys itself.
		if (_instance == null) {
				_instance = this;
				DontDestroyOnLoad (gameObject);
		} else {
				Destroy (gameObject);
		}
	}
	void Start () {
		allAssets = new List<Object>();
		// Loads every asset under each listed Resources folder path.
		foreach (string res in _resourcesToLoad) {
			Resources.LoadAll(res);	
		}
	}

	
	// Update is called once per frame
	void Update () {
		
	}
}
