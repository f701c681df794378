/*
 * Adds one to a stored hp counter for every ten whole minutes since a saved timestamp, then writes
 * the new value and a fresh timestamp back to PlayerPrefs; a static instance exposes the
 * component.
 */
using UnityEngine;
using iGUI;
public class iGUICode_PreloadScene : MonoBehaviour
{
    [HideInInspector]
	public iGUICountdown countdown1;
	[HideInInspector]
	public iGUIGauge gauge1;
	[HideInInspector]
	public iGUIKnob knob1;
	[HideInInspector]
	public iGUIWindow window1;
	[HideInInspector]
	public iGUILabel label1;
	[HideInInspector]
	public iGUIImage image1;
	[HideInInspector]
	public iGUIRoot root1;
    /// <summary>
    /// Set in Awake, so getInstance returns null until then.
    /// </summary>
    private static iGUICode_PreloadScene instance;
    public int hp;
    public static float times;
    public static float curTime;
    public static iGUICode_PreloadScene getInstance()
    {
        return iGUICode_PreloadScene.instance;
    }
    void Awake()
    {
        iGUICode_PreloadScene.instance = this;
        Application.targetFrameRate = 20;
    }
	void Start ()
	{
		root1.dynamicFontResizing = true;
        string savedTimeText = PlayerPrefs.GetString("phtime");
        hp = PlayerPrefs.GetInt("label4");
        // With no saved timestamp, or hp already at 10 or more, there is nothing to refill.
        if (savedTimeText == null || savedTimeText.Equals(string.Empty)) return;
        if (hp >= 10) return;
        System.DateTime savedTime = System.Convert.ToDateTime(savedTimeText);
        System.TimeSpan elapsed = System.DateTime.Now - savedTime;
        print(System.DateTime.Now.ToString()+" ------------"+ savedTime.ToString() + " ------------" + (int)elapsed.TotalMinutes);
        // Example: hp 3 and 47 minutes give 3 + 47/10 = 7, which is saved; a sum outside 0 to 10
        // writes nothing.
        if (hp + (int)elapsed.TotalMinutes /10 <= 10 && hp + (int)elapsed.TotalMinutes /10 >= 0)
        {
            PlayerPrefs.SetInt("label4",hp + (int)elapsed.TotalMinutes /10);
            // Resetting to now drops the 7 leftover minutes.
            PlayerPrefs.SetString("phtime", System.DateTime.Now.ToString());
            PlayerPrefs.SetInt("label4s", 0);
        }
	}	
	public void DisplaySplashScreen_Click (iGUIImage caller)
	{
       
	}
}
