/*
 * Spins a wheel image to a randomly chosen prize, then awards that prize in saved player
 * preferences. Start resets the angle, picks an index, looks up the fast-phase step count for it
 * and launches the SpinWheel coroutine. SpinWheel turns the image 20 degrees per step through four
 * phases with changing delays, moving between phases through the first/second/third/four flags and
 * a shared count. After the last phase, the same index selects which stored value is increased.
 */
using UnityEngine;
using System.Collections;
using iGUI;

public class iGUICode_Test : MonoBehaviour {
	/* iGUI variables */
	[HideInInspector]
	public iGUIImage image_1;
	[HideInInspector]
	public iGUIWindow window1;
	[HideInInspector]
	public iGUIPanel panel2;
	[HideInInspector]
	public iGUIPanel panel1;
	[HideInInspector]
	public iGUISlidePanel slidePanel1;
	[HideInInspector]
	public iGUIRoot root1;

	/// <summary>
	/// Set in Awake, so getInstance returns null until an instance has woken, and afterwards the
	/// one that woke last.
	/// </summary>
	static iGUICode_Test instance ;
	private float rotation;
	private bool first = true;
	private bool second = false;
	private bool third = false;
	private bool four = false;
	private int count = 0;
	private int fastSpinSteps = 0;
	private int index = 0;
	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	public static iGUICode_Test getInstance() {
		return instance;
	}

	void Start () {
		rotation = 0.0f;
		first = true;
		image_1.setRotation (0.0f);
		// Index picks both the stopping angle and the prize. The wheel turns 20 degrees per step
		// for 25+fastSpinSteps+20+4 steps, so 100 gives 149*20=2980, which rests at 100 degrees. Each
		// entry lands 60 degrees from the next.
		int[] fastSpinStepsByPrize = new int[]{100,97,94,91,88,85};
		index = Random.Range (0, fastSpinStepsByPrize.Length);
		print("index ==========" + index);
		fastSpinSteps = fastSpinStepsByPrize[index];
		StartCoroutine (SpinWheel ());
	}

	IEnumerator SpinWheel(){
		// Each phase waits, then turns 20 degrees; count goes back to 0 at every handover, so each
		// phase counts only its own steps.
		while (first) {
			count++;
			yield return new WaitForSeconds (0.1f);
			rotation += 20.0f;
			image_1.setRotation (rotation % 360.0f);
			if (count == 25) {
				first = false;
				second = true;
				count = 0;
			}
		}	
		while (second) {
			count++;
			// Waits shorter than a frame still resume at most once per frame, so the real speed of
			// this phase depends on frame rate.
			yield return new WaitForSeconds (0.005f);
			rotation +=  20.0f;
			image_1.setRotation (rotation % 360.0f);
			if (count == fastSpinSteps) {
				second = false;
				third = true;
				count = 0;
			}
		}
		while (third) {
			count++;
			yield return new WaitForSeconds (0.05f);
			rotation +=  20.0f;
			image_1.setRotation (rotation % 360.0f);
			if (count == 20) {
				third = false;
				four = true;
				count = 0;
			}
		}
		while (four) {
			count++;
			yield return new WaitForSeconds (0.3f);
			rotation += 20.0f;
			image_1.setRotation (rotation % 360.0f);
			if (count == 4) {
				first = false;
				second = false;
				third = false;
				four = false;
				count = 0;
			}
		}
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first award starts from zero; for
		// example, index 1 sets score to 1000.
		if (index == 0) {
			int coins = PlayerPrefs.GetInt ("coins");
			PlayerPrefs.SetInt ("coins", coins + 1);
		} else if (index == 1) {
			int score = PlayerPrefs.GetInt ("score");
			PlayerPrefs.SetInt ("score", score + 1000);
		} else if (index == 2) {
			int score = PlayerPrefs.GetInt ("score");
			PlayerPrefs.SetInt ("score", score + 500);
		} else if (index == 3) {
			int label_hp = PlayerPrefs.GetInt ("label4");
			PlayerPrefs.SetInt ("label4", label_hp + 3);
		} else if (index == 4) {
			int label_hp = PlayerPrefs.GetInt ("label4");
			PlayerPrefs.SetInt ("label4", label_hp + 1);
		} else if (index == 5) {
			int coins = PlayerPrefs.GetInt ("coins");
			PlayerPrefs.SetInt ("coins", coins + 3);
		}
	}

	/// <summary>
	/// Pulses the given image between scale 1.0 and 0.9 every 0.2 seconds until the coroutine is
	/// stopped.
	/// </summary>
	IEnumerator StartScaleAnimImage(iGUIImage image)
	{
		while(true)
		{
			yield return new WaitForSeconds(0.2f);
			image.setScale(1.0f);
			yield return new WaitForSeconds(0.2f); 
			image.setScale(0.9f);
		}
	}
}
