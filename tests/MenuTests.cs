/*
 * Loads the main menu scene and checks its panels, level gating, outbound links, in-app purchases
 * and the animated plane. Buyer records the product id passed to PurchaseSuccessful, so a test can
 * see whether a purchase reached its caller. OpenIAB.paid is reset in a finally block so that it
 * is cleared even if the purchase call throws.
 */
using OnePF;
using TorlaRa;
using UnityEngine;
using Xunit;

public class MenuTests
{
	class Buyer : MonoBehaviour, IinAppPurchaseEvents
	{
		public string bought;

		public void PurchaseSuccessful (string sku) => bought = sku;
	}

	[Fact]
	public void MenuReadsUnlockedLevelsLogsTheScreenAndOpensItsPanel ()
	{
		PlayerPrefs.SetInt ("LevelsUnlocked", 3);
		Play.Log ();
		Play.Load (0);
		Assert.Equal (3, Play.Get<MainMenuController> ("MainMenu").maxLevelsUnlocked);
		Assert.Contains ("logScreen MainMenu", Play.Log ());
		// The menu panel opens between 0.4 and 0.6 seconds after load.
		Engine.Run (0.4f);
		Assert.DoesNotContain ("MMPanel opens", Play.Log ());
		Engine.Run (0.2f);
		Assert.Contains ("MMPanel opens", Play.Log ());
	}

	[Fact]
	public void PlayShowsTheLevelSelectionAdAndThePanelOpensAndCloses ()
	{
		Play.Load (0);
		Play.Log ();
		// Between them, the two taps log both interstitial placements.
		Play.Tap ("MainMenu", "PlayButton");
		Play.Tap ("MainMenu", "PlayButton");
		var log = Play.Log ();
		Assert.Contains ("getInterestitial LevelSelection\n", log);
		Assert.Contains ("getInterestitial LevelSelectionAlternate\n", log);
		Assert.True (Play.Get<AudioSource> ("MainMenu").isPlaying);
		Play.Tap ("MainMenu", "LSAnimation");
		Assert.True (Play.Find ("LSPanel").activeSelf);
		Play.Tap ("MainMenu", "BackToMM");
		Assert.False (Play.Find ("LSPanel").activeSelf);
	}

	[Fact]
	public void OnlyAnOpenLevelLoads ()
	{
		PlayerPrefs.SetInt ("LevelsUnlocked", 0);
		Play.Load (0);
		// With nothing unlocked, level 2 is refused but level 1 loads: the loading screen shows
		// first, and the level index changes a frame later. With 3 unlocked, level 3 loads.
		Play.Tap ("MainMenu", "SelectLevel", 2);
		Assert.Equal (0, Application.loadedLevel);
		Play.Find ("MainMenu").SendMessage ("SelectLevel", 1);
		Assert.True (Play.Find ("Loading").activeSelf);
		Engine.Frame ();
		Assert.Equal (1, Application.loadedLevel);
		PlayerPrefs.SetInt ("LevelsUnlocked", 3);
		Play.Load (0);
		Play.Tap ("MainMenu", "SelectLevel", 3);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void LinksOpenTheirAddresses ()
	{
		Play.Load (0);
		Play.Log ();
		Play.Tap ("MainMenu", "More");
		Play.Tap ("MainMenu", "Rate");
		Play.Tap ("MainMenu", "PrivacyPolicy");
		Assert.Equal ("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio\n"
			+ "OpenURL https://play.google.com/store/apps/details?id=APP_PACKAGE_ID\n"
			+ "OpenURL http://samplestudio.example/privacy.html\n", Play.Log ());
	}

	[Fact]
	public void StoreAnswersUnpaidAndAPaidPurchaseReachesTheCaller ()
	{
		Play.Log ();
		Play.Load (0);
		Assert.Contains ("InAppPurchases::Adding Events..", Play.Log ());
		var buyer = new GameObject ("Buyer").AddComponent<Buyer> ();
		// With paid unset the purchase fails and Buyer is not called. With it set, the id reaches
		// Buyer and the product is consumed.
		AndroidInAppPurchases.PurchaseItem ("remove_ads", buyer);
		Assert.Contains ("purchaseFailedEvent Failed", Play.Log ());
		Assert.Null (buyer.bought);
		OpenIAB.paid = true;
		try {
			AndroidInAppPurchases.PurchaseItem ("remove_ads", buyer);
		} finally {
			OpenIAB.paid = false;
		}
		Assert.Equal ("remove_ads", buyer.bought);
		Assert.Contains ("InAppPurchases::consumeProduct", Play.Log ());
	}
	[Fact]
	public void PlaneCyclesGearAndDoorsEveryFiveSeconds ()
	{
		Play.Load (0);
		var plane = Play.Get<C17Controller> ("C17");
		// The doors start playing backward at speed −1 with the gear up. After 5.1 seconds the
		// gear is down and the doors play forward, and five seconds later the gear is up again.
		var doors = plane.RampDoors ["RampDoorsOpen"];
		Assert.True (plane.LocalAnimator.GetBool ("GearUp"));
		Assert.Equal (-1, doors.speed);
		Engine.Run (5.1f);
		Assert.True (plane.LocalAnimator.GetBool ("GearDown"));
		Assert.Equal (1, doors.speed);
		Assert.True (plane.RampDoors.IsPlaying ("RampDoorsOpen"));
		Engine.Run (5);
		Assert.True (plane.LocalAnimator.GetBool ("GearUp"));
	}
}
