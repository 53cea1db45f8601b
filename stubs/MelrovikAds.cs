// Stand-in for the ad and analytics service (not its code): each call writes one log line; a rewarded
// video counts as watched to its end.
using UnityEngine;

namespace SelteMex
{
	public interface IuserInIcentivizedCallback
	{
		void incentivizeUsers ();
	}

	public static class MelrovikAds
	{
		public static void getInterestitial (string placement) => Debug.Log ("MelrovikAds getInterestitial " + placement);

		public static void getBanner (string placement, int position, bool show) => Debug.Log ("MelrovikAds getBanner " + placement + " " + position + " " + show);

		public static void logScreen (string name) => Debug.Log ("MelrovikAds logScreen " + name);

		public static void logEvent (string category, string action) => Debug.Log ("MelrovikAds logEvent " + category + " " + action);

		public static void logTransaction (string category, string action, string label, int value) => Debug.Log ("MelrovikAds logTransaction " + category + " " + action + " " + label + " " + value);

		public static void sendAppInvite (string title, string message) => Debug.Log ("MelrovikAds sendAppInvite " + title + " " + message);

		public static void showVideoAd (IuserInIcentivizedCallback callback)
		{
			Debug.Log ("MelrovikAds showVideoAd");
			callback.incentivizeUsers ();
		}
	}
}
