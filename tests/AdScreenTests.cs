/*
 * Checks the ad test screen of scene 8 by pressing its OnGUI buttons and reading what the stubbed
 * ad, analytics and Play Games services log. Click reads Play.Log and sets the label through
 * Engine.Click. It then runs one Frame, in which a GUI.Button with that text returns true, and
 * returns a second Play.Log reading.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdScreenTests
{
	static string Click (string label)
	{
		Play.Log ();
		Engine.Click (label);
		Engine.Frame ();
		return Play.Log ();
	}

	[Fact]
	public void InterstitialButtonsAlternateMainAndAlternatePlacements ()
	{
		Play.Load (8);
		foreach (var label in new[] { "MainMenu", "LevelSelection", "Pause", "LevelSuccess", "LevelFail", "AdFail" }) {
			string first = Click (label), second = Click (label);
			Assert.Contains ("getInterestitial " + label, first);
			Assert.Contains ("getInterestitial " + label, second);
			// Exactly one of two presses of the same button logs the Alternate placement, so each
			// button switches placement from one press to the next.
			Assert.NotEqual (first.Contains (label + "Alternate"), second.Contains (label + "Alternate"));
			if (label == "LevelSelection")
				Assert.Contains ("getBanner LevelSelection 1 True", first);
			if (label == "AdFail")
				Assert.Equal (second.Contains ("AdFailAlternate") ? "alternateadfail" : "adfail", Play.Get<Text> ("PlaceText").text);
		}
	}

	[Fact]
	public void PlacementsMatchBySubstringInOrderAndAnUnmatchedOneShowsNothing ()
	{
		// With both flags set, the name LevelSelectPause matches LevelSelection first and logs
		// only that placement. Shop matches no placement and logs nothing, and Pause stays set.
		AlternateAdCall.LevelSelection = AlternateAdCall.Pause = true;
		Play.Log ();
		AlternateAdCall.CallInterstitialAd ("LevelSelectPause");
		AlternateAdCall.CallInterstitialAd ("Shop");
		Assert.Equal ("LEvelselect", AlternateAdCall.PLaceToShow);
		Assert.True (AlternateAdCall.Pause);
		Assert.Equal ("MelrovikAds getInterestitial LevelSelection\n", Play.Log ());
	}

	[Fact]
	public void PlayGamesButtonsShowTheScoreAndTheAchievement ()
	{
		Play.Load (8);
		Click ("Submit Score");
		Assert.Contains ("leaderboard_kill_board: 99999", Click ("Leaderboard"));
		Click ("Unlock Acheivement");
		Assert.Contains ("Achievements: achievement_6", Click ("Achievements"));
	}

	[Fact]
	public void AnalyticsAndInviteButtonsReachTheService ()
	{
		Play.Load (8);
		Assert.Contains ("logScreen MainMenu", Click ("Log Screen"));
		Assert.Contains ("logEvent Category CLicked", Click ("Log Event"));
		Assert.Contains ("logTransaction Category Action Label 20", Click ("Log Transaction"));
		Assert.Contains ("sendAppInvite New Game Try this awesome game.", Click ("Send Invite"));
	}

	[Fact]
	public void RewardedVideoCallsTheScreenBack ()
	{
		Play.Load (8);
		Assert.Contains ("User Incentivize Call Back", Click ("Rewarded Video"));
	}
}
