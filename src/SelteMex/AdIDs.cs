using UnityEngine;


namespace SelteMex
{
	/// <summary>
	/// Static holders for ad, analytics and app identifiers; nothing here assigns them.
	/// </summary>
	public class AdIDs
	{
		public static string AdmobBannerID; //Banner Ad Unit ID  
        public static string AdmobInterID; //Interstitial Ad Unit ID 

         public static string LeadboltAppTrackerID; //App Tracker API Key

         public static string HeyZapPublisherKey; //Ad Publisher Key

         public static string FlurryID; //   Flurry API Key

         public static string PackageName; //Package name of the game app

         public static string GoogleAnalyticsID; //Tracking id of google analytics

         public static string AppName; 

         public static string AppBundleID; 

         public static string UnityAdID; 

         public static string SuperSonicKey; 
	}
}
