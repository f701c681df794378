// Stand-in for the ScreenFade utility script: a fade is timed on real time and raises OnFadeBegin,
// OnFadeUpdate(0..1) each frame and OnFadeEnd; nothing is drawn.
using System;
using System.Collections;
using UnityEngine;

public class ScreenFade : MonoBehaviour
{
	static ScreenFade s_instance;

	public static event Action OnFadeBegin;

	public static event Action<float> OnFadeUpdate;

	public static event Action OnFadeEnd;

	public static void Fade(Color color, float fromAlpha, float toAlpha, float duration, float delay, bool ignoreTimeScale)
	{
		if (s_instance == null)
		{
			s_instance = new GameObject("ScreenFade").AddComponent<ScreenFade>();
			DontDestroyOnLoad(s_instance.gameObject);
		}
		if (OnFadeBegin != null) OnFadeBegin();
		s_instance.StartCoroutine(s_instance.Run(fromAlpha, toAlpha, duration, delay));
	}

	IEnumerator Run(float fromAlpha, float toAlpha, float duration, float delay)
	{
		float start = Time.realtimeSinceStartup + delay;
		float percentage = 0;
		while (percentage < 1)
		{
			yield return null;
			percentage = duration <= 0 ? 1 : Math.Min(1, Math.Max(0, (Time.realtimeSinceStartup - start) / duration));
			if (OnFadeUpdate != null) OnFadeUpdate(percentage);
		}
		if (OnFadeEnd != null) OnFadeEnd();
	}
}
