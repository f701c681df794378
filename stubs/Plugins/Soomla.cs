// Stand-in for the Soomla in-app store (Google Play billing): initialising and stopping are
// logged; no purchase ever happens, so its events never fire.
using System;
using UnityEngine;

namespace com.soomla.unity
{
	public class PurchasableVirtualItem { }

	public class StoreAssets { }

	public static class StoreController
	{
		public static void Initialize(StoreAssets storeAssets)
		{
			Debug.Log("Soomla store initialised");
		}

		public static void StopIabServiceInBg()
		{
			Debug.Log("Soomla store billing service stopped");
		}
	}

#pragma warning disable 67
	public static class Events
	{
		public static event Action<PurchasableVirtualItem> OnMarketPurchase;

		public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;

		public static event Action<string> OnUnexpectedErrorInStore;

	}
#pragma warning restore 67
}
