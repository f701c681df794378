using UnityEngine;


/// <summary>
/// RequireComponent adds a TextureComponent if one is missing.
/// </summary>
[RequireComponent (typeof (TextureComponent))]
public class UVScrollingComponent : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
