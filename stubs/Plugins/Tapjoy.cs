// Stand-in for the Tapjoy ad and offerwall plugin (built with the game, beside whose Gpg/Enums.cs
// TapjoyViewType it stands): connecting and ads are logged; the offerwall
// opens and closes at once (viewClosed), and no points are ever earned.
using System;
using UnityEngine;

public class TapjoyEvent { }

public static class TapjoyPlugin
{
#pragma warning disable 67
	public static event Action<int> tapPointsEarned;
#pragma warning restore 67

	public static event Action<TapjoyViewType> viewClosed;

	public static void EnableLogging(bool enable)
	{
		Debug.Log("Tapjoy logging " + enable);
	}

	public static void RequestTapjoyConnect(string appID, string secretKey)
	{
		Debug.Log("Tapjoy connect " + appID);
	}

	public static void GetTapPoints()
	{
		Debug.Log("Tapjoy tap points: 0");
	}

	public static void GetDisplayAd()
	{
		Debug.Log("Tapjoy display ad");
	}

	public static void ShowOffers()
	{
		Debug.Log("Tapjoy offerwall opened");
		Debug.Log("Tapjoy offerwall closed");
		if (viewClosed != null) viewClosed(TapjoyViewType.OFFERWALL);
	}
}
