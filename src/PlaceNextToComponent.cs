/*
 * At start, places this object beside targetObject on the x axis and matches the target's y plus
 * yOffset, keeping its own z. The gap is first changed from development-width units into world
 * units through ResolutionAdjuster. Without keepInFront, the object goes right of the target by
 * the target's width plus the gap. With keepInFront, it goes left by its own width plus the gap.
 */
using UnityEngine;

public class PlaceNextToComponent : MonoBehaviour {
	
	public GameObject targetObject;
	public float _spaceInBetween=0f;
	public bool matchScale = false;
	
	public bool keepInFront = false;
	
	public float yOffset = 0f;
	
	public bool changeColor = false;
	
	public Color mainColor;
	
	// Use this for initialization
	void Start () {
		// The gap is scaled by _worldWidth/_developmentWidth. For example, 20 with widths of 1024
		// and 10 gives about 0.195.
		_spaceInBetween = _spaceInBetween/ResolutionAdjuster._instance._developmentWidth*ResolutionAdjuster._instance._worldWidth;
		
		if(!keepInFront) {
			// Extents are half the bounds size, so doubling them gives the target's full width.
			Vector3 extents = targetObject.renderer.bounds.extents;
			transform.position = new Vector3(
				targetObject.transform.position.x + extents.x*2 + _spaceInBetween, 
				targetObject.transform.position.y + yOffset, 
				transform.position.z);
			if(matchScale) {
				transform.localScale = targetObject.transform.localScale;
			}
		}else {
			// Scale is copied before reading this object's own bounds, so the offset uses its new
			// width.
			if(matchScale) {
				transform.localScale = targetObject.transform.localScale;
			}
			Vector3 extents = renderer.bounds.extents;
			transform.position = new Vector3(
				targetObject.transform.position.x - extents.x*2 - _spaceInBetween,
				targetObject.transform.position.y + yOffset,
				transform.position.z);
		}
		
		if (changeColor)
			renderer.material.color = mainColor;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
