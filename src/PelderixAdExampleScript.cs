/*
 * Shows an OnGUI test panel of buttons that call the ad, analytics, invite, rewarded-video and
 * Google Play Games wrappers. The buttons sit in three columns at x 10, 140 and 270, in rows 90
 * pixels apart starting at y 100. Every GUI pass copies AlternateAdCall.PLaceToShow into showText,
 * so the label shows which placement the last interstitial button used. The class also implements
 * the incentivized callback interface so it can be passed to showVideoAd.
 */
using UnityEngine;
using UnityEngine.UI;
using SelteMex;
using TorlaRa;
public class PelderixAdExampleScript : MonoBehaviour, IuserInIcentivizedCallback {
	public Text showText;
	// Use this for initialization
	      void Start ()
	      {
			// Handlers are added in Start and removed in OnDestroy.
			GooglePlayCenterWrapper.onSignInFailedEvent += GoogleGameCenterSignInFailed;
			GooglePlayCenterWrapper.onSignInSucceededEvent += GoogleGameCenterSignInSucceded;
	      }

	void OnDestroy ()
	{
		GooglePlayCenterWrapper.onSignInFailedEvent -= GoogleGameCenterSignInFailed;
		GooglePlayCenterWrapper.onSignInSucceededEvent -= GoogleGameCenterSignInSucceded;
	}

	public void GoogleGameCenterSignInFailed()
	{
		Debug.Log("Sign In Failed....");
	}

	public void GoogleGameCenterSignInSucceded()
	{
		Debug.Log("Sign In Success....");
	}

	// Update is called once per frame
	void Update ()
	      {
	
	      }



	      /// <summary>
	      /// OnGUI can run several times per frame, and each button returns true only in the pass
	      /// that registers its click.
	      /// </summary>
	      void OnGUI()
	      {


		if(GUI.Button(new Rect(10,100,100,80),"MainMenu"))
		{
			
			AlternateAdCall.CallInterstitialAd("MainMenu");
		}
		
		if(GUI.Button(new Rect(10,100+90,100,80),"LevelSelection"))
		{
			
			// This button requests a banner for the LevelSelection place as well as the
			// alternating interstitial.
			MelrovikAds.getBanner("LevelSelection",1,true);
			AlternateAdCall.CallInterstitialAd("LevelSelection");
		}
		
		if(GUI.Button(new Rect(10,100+90*2,100,80),"Pause"))
		{
			
			
			AlternateAdCall.CallInterstitialAd("Pause");
		}
		
		
		if(GUI.Button(new Rect(10,100+90*3,100,80),"LevelSuccess"))
		{
			
			
			AlternateAdCall.CallInterstitialAd("LevelSuccess");
		}
		
		
		if(GUI.Button(new Rect(10,100+90*4,100,80),"LevelFail"))
		{
			AlternateAdCall.CallInterstitialAd("LevelFail");
		}
		
		if(GUI.Button(new Rect(140,100,100,80),"AdFail"))
		{
			AlternateAdCall.CallInterstitialAd("AdFail");
		}
		
		
		if(GUI.Button(new Rect(140,100+90,100,80),"Leaderboard"))
		{

			GooglePlayCenterWrapper.showLeaderboard(GooglePlayCenterWrapper.leaderboard_kill_board);
		}
		
		if(GUI.Button(new Rect(140,100+90*2,100,80),"Achievements"))
		{


			GooglePlayCenterWrapper.showAcievements();
		}
		
		if(GUI.Button(new Rect(140,100+90*3,100,80),"Unlock Acheivement"))
		{
			GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_6);
		}

        if(GUI.Button(new Rect(140, 100 + 90 * 4, 100, 80), "Submit Score"))
		{

			GooglePlayCenterWrapper.SubmitScore(GooglePlayCenterWrapper.leaderboard_kill_board,99999);
		}
		
		
		if(GUI.Button(new Rect(270,100,100,80),"Log Screen"))
		{
			
			MelrovikAds.logScreen("MainMenu");
		}
		
		
		if(GUI.Button(new Rect(270,100+90,100,80),"Log Event"))
		{
			MelrovikAds.logEvent("Category","CLicked");
		}
		
		
		if(GUI.Button(new Rect(270,100+90*2,100,80),"Log Transaction"))
		{
			
			MelrovikAds.logTransaction("Category","Action","Label",20);
		}
		
		
		if(GUI.Button(new Rect(270,100+90*3,100,80),"Send Invite"))
		{
			
			MelrovikAds.sendAppInvite("New Game","Try this awesome game.");
		}
		
		if(GUI.Button(new Rect(270,100+90*4,100,80),"Rewarded Video"))
		{
			
			// Passes this object, which implements IuserInIcentivizedCallback, as the video ad's
			// callback target.
			MelrovikAds.showVideoAd(this);
		}

		showText.text = AlternateAdCall.PLaceToShow;
	      }

	/// <summary>
	/// Reached through the incentivized callback interface; it only writes a log line and grants
	/// nothing.
	/// </summary>
	public void incentivizeUsers()
	{
		Debug.Log("User Incentivize Call Back. Update Prefs Here");
	}

}
