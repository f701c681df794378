using UnityEngine;

/// <summary>
/// The game scene's achievements holder; iGUICode_scene reaches it through getInstance.
/// </summary>
public class AchivementsScript : MonoBehaviour
{
	private static AchivementsScript _instance;

	public static AchivementsScript getInstance()
	{
		return _instance;
	}

	void Awake ()
	{
		_instance = this;
	}
}
