using UnityEngine;

/// <summary>
/// So, there can only ever be one instance of Social_dont_destroy.
/// </summary>
public class Social_dont_destroy : MonoBehaviour
{
	/// <summary>
	/// A safe accessor for the instance
	/// </summary>
	public static Social_dont_destroy Instance { get; private set; }

	private void Awake()
	{
		// The first instance survives scene loads, and copies from reloaded scenes destroy
		// themselves.
		if (Instance != null && Instance != this)
		{
			//If there already is an instance, destroy this.
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
}
