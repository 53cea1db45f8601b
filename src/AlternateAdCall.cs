/*
 * Routes a requested interstitial placement to one of two placement keys that alternate on each
 * call. CallInterstitialAd matches the argument by substring, records a label in PLaceToShow and
 * passes a key to MelrovikAds.getInterestitial, then flips that placement's static flag. The flags
 * and the label are static, so the alternation carries across every caller for as long as the app
 * runs.
 */
using UnityEngine;
using SelteMex;
public class AlternateAdCall {
	public  static string PLaceToShow= string.Empty;
	/// <summary>
	/// Each flag starts true, so the first call for a placement uses its main key and the next call
	/// uses its alternate key.
	/// </summary>
	public static bool MainMenu=true;
	public static bool LevelSelection=true; 
	public static bool Gameplay=true; 
	public static bool Pause=true; 
	public static bool LevelSuccess=true; 
	public static bool LevelFail=true;  
	public static bool AdFail=true; 
	
	/// <summary>
	/// Branches are tested in order and the first substring match wins; an argument that matches
	/// none changes nothing, and a null argument throws at the first Contains call.
	/// </summary>
	public static void CallInterstitialAd(string Adplace ){

		if (Adplace.Contains ("MainM")) {				 
				
			if (MainMenu == true) {				 
				PLaceToShow = "MainMenu";
				MelrovikAds.getInterestitial ("MainMenu");
			}  else {
				PLaceToShow = "AlternateMainMenu";
				MelrovikAds.getInterestitial ("MainMenuAlternate");
			}
				
				
			// Example: three "MainMenu" calls give the keys MainMenu, MainMenuAlternate, MainMenu,
			// because this toggle runs after either branch.
			MainMenu = !MainMenu;
				
			}
			
		

		else if (Adplace.Contains ("LevelSelect")) {
		
					if(LevelSelection==true)
					{
						PLaceToShow="LEvelselect";
						MelrovikAds.getInterestitial("LevelSelection");
					}
					
					else
					{
							PLaceToShow="AlternateLevelselect";
						MelrovikAds.getInterestitial("LevelSelectionAlternate");
					}
					
					
					LevelSelection=!LevelSelection;
				
				
			}
			
			
		else if (Adplace.Contains ("Gamepl")) {
		
						
			if (Gameplay==true) {
				PLaceToShow="Gameplay";
				MelrovikAds.getInterestitial("Gameplay");
			}
			 else {
				PLaceToShow="AlternateGameplay";
				MelrovikAds.getInterestitial("GameplayAlternate");
			}
					
					Gameplay=!Gameplay;
			}
		
			
		else if (Adplace.Contains ("Paus")) {
		
		
					if(Pause==true)
					{
				PLaceToShow="Pause";
						MelrovikAds.getInterestitial("Pause");
					}
					
					else 
					{	
				PLaceToShow="AlternatePause";
						MelrovikAds.getInterestitial("PauseAlternate");
					}
					
					
					Pause=!Pause;
				
				
		    }
			else if (Adplace.Contains ("LevelSucc")) {
				
				
				if(LevelSuccess==true) {
					PLaceToShow="Levelsuccess";
					MelrovikAds.getInterestitial("LevelSuccess");
				} else {
					PLaceToShow="alternateLevelsucc";
					MelrovikAds.getInterestitial("LevelSuccessAlternate");
				}
				
				
				LevelSuccess=!LevelSuccess;
					
			} else if (Adplace.Contains ("LevelFai")) {
			
			
						if(LevelFail==true)
						{
					PLaceToShow="levelFail";
							MelrovikAds.getInterestitial("LevelFail");
						}
						
						else
						{	
					PLaceToShow="alternateLevelfail";
							MelrovikAds.getInterestitial("LevelFailAlternate");
						}
						
						
						LevelFail=!LevelFail;
					
				} else if (Adplace.Contains ("AdFai")) {
				
				
							if(AdFail==true) {
						PLaceToShow="adfail";
								MelrovikAds.getInterestitial("AdFail");
							} else {
						PLaceToShow="alternateadfail";
								MelrovikAds.getInterestitial("AdFailAlternate");
							}
							
							
							AdFail=!AdFail;
				}
}
}
