using UnityEngine;

/// <summary>
/// A background tile; BGManagerServival moves it ahead of the camera when it scrolls out of view.
/// </summary>
public class BG : MonoBehaviour
{
	/// <summary>
	/// Re-randomises the tile's decoration: one of its child objects, picked at random, shows.
	/// </summary>
	public void RandomizeBGObject ()
	{
		int count = transform.GetChildCount();
		if (count == 0) return;
		int shown = Random.Range(0, count);
		for (int i = 0; i < count; i++) {
			transform.GetChild(i).gameObject.SetActive(i == shown);
		}
	}
}
