/*
 * Drives a level's UI. Button handlers open and close panels through EasyTween, play a shared
 * click sound, switch Time.timeScale between 0 and 1, and load scenes by build index. Awake caches
 * what the handlers use. The level result handlers save progress to PlayerPrefs and request a
 * video ad.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class UIController : MonoBehaviour {

public int totalLevels;
public Text levelFailedText;
public GameObject defuseSplash;
public GameObject Dog;
public GameObject Enemy;

private DogScript dogScript;
private EnemyRun enemyRun;

public GameObject UI_LevelObjective;
public GameObject UI_PauseButton;
public GameObject UI_InGame;
public GameObject UI_PausePanel;
public GameObject UI_LevelCompletePanel;
public GameObject UI_LevelFailedPanel;

public GameManager gameManager;


private int soundtemp;

GameObject buttonClickSound;

public bool addsshow;

	// Use this for initialization
	void Awake () {
	
		UI_PauseButton.SetActive(false);
		
		buttonClickSound = GameObject.Find("ButtonClickSound");
		
		dogScript = Dog.GetComponent<DogScript>();	
		if(Enemy) enemyRun = Enemy.GetComponent<EnemyRun>();
		
		// Overwrites any Inspector value; LoadNextLevel compares the current scene index with it.
		totalLevels = 7;
	} // End Awake
	
	void Start(){
		addsshow = false;
		// Scene 0 runs at normal speed, while every other scene starts frozen until something such
		// as HintOK sets the scale back to 1.
		if(Application.loadedLevel == 0){
			Time.timeScale = 1;
		} else {
			Time.timeScale = 0;
		}
	}
	
	void Update(){
	}

//- UI BUTTONS----------------------------------------------------------------------



public void PauseGame(){
		
	buttonClickSound.audio.Play();
	// Saved so ResumeGame can write the sound setting back to PlayerPrefs.
	soundtemp = PlayerPrefs.GetInt("Sound");
	UI_PausePanel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
	UI_InGame.SetActive(false);
	UI_PauseButton.SetActive(false);
    AlternateAdCall.CallInterstitialAd("Pause");


} // End PauseGame


public void ChangeTimeScale(){

  		if(Time.timeScale == 0){
  			Time.timeScale = 1;
  		} else if(Time.timeScale == 1){
  			Time.timeScale = 0;
  		}


} // End ChangeTimeScale



public void BackToMM(){

	buttonClickSound.audio.Play();
	Application.LoadLevel(0); // goto mm
	Time.timeScale = 1;
	
	
} // End BackToMM

// restart or retry button
public void RestartRetry(){

	buttonClickSound.audio.Play();
	// Reloading the scene reruns Awake and Start, which resets addsshow and the time scale.
	Application.LoadLevel(Application.loadedLevel);
	Time.timeScale = 1;


} // End RestartRetry




public void ResumeGame(){

	buttonClickSound.audio.Play();
	UI_PausePanel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
	PlayerPrefs.SetInt("Sound", soundtemp);
	UI_InGame.SetActive(true);
	UI_PauseButton.SetActive(true);

} // End ResumeGame



//------------------------------------------------------------


public void LevelComplete(){
	gameManager.allowTimer = false;
	UI_InGame.SetActive(false);
	UI_PauseButton.SetActive(false);
	UI_LevelCompletePanel.SetActive(true);
	UI_LevelCompletePanel.GetComponent<EasyTween>().OpenCloseObjectAnimation();


	// sets the number of unlocked levels
  	if(PlayerPrefs.GetInt("LevelsUnlocked") <= Application.loadedLevel){
  	// Runs only when the stored count is not above the current index. For example, scene 3 with a
  	// stored 2 or 3 stores 4, while a stored 5 is left alone.
  	PlayerPrefs.SetInt("LevelsUnlocked", Application.loadedLevel + 1);
    }


 // Ad Call
  if(!addsshow){
  	// The flag is shared with LevelFailed and cleared only in Start, so at most one video is
  	// requested per scene load. A UnityAds object must exist for Find to succeed.
  	GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
  	addsshow = true;
  }
  



} // End LevelComplete




public void LevelFailed(){

	UI_InGame.SetActive(false);
	UI_PauseButton.SetActive(false);
	UI_LevelFailedPanel.SetActive(true);
	UI_LevelFailedPanel.GetComponent<EasyTween>().OpenCloseObjectAnimation();

// Ad Call
  if(!addsshow){
  	GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
  	addsshow = true;
  }
  

} // End LevelFailed


public void LoadNextLevel(){

    //restart game after last stage complete
    if (Application.loadedLevel == totalLevels) {
        // For example, with totalLevels at 7, finishing scene 7 loads 0 and finishing scene 3
        // loads 4.
        Application.LoadLevel(0);
    	Time.timeScale = 1;
    }else{
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    
        
       


} // End LoadNextLevel


public void HintOK(){


Time.timeScale = 1;
buttonClickSound.audio.Play();
UI_LevelObjective.SetActive(false); // close ingame hint
UI_PauseButton.SetActive(true);


} // End HintOK

//---------------------------------------------------------------------------
 
//                        DOG ANIMATIONS 
 
public void DogAttack(){

dogScript.Attack();

} // End DogAttack 


public void DogSniff(){

dogScript.Sniff();
 

} // End DogSniff




public void DefuseStart(){

defuseSplash.SetActive(true);

} // End DefuseStart



public void DefuseStop(){

// Clears the radial fill so the next DefuseStart shows an empty splash.
defuseSplash.GetComponent<Image>().fillAmount = 0;
defuseSplash.SetActive(false);


} // End DefuseStop





/// <summary>
/// WaitForSeconds counts scaled time, so this wait stalls while timeScale is 0. It then starts the
/// game manager's LevelComplete coroutine by name.
/// </summary>
IEnumerator LevelCompleteCoroutine () {
        yield return new WaitForSeconds(4.0f);
        	gameManager.StartCoroutine("LevelComplete");

}

/// <summary>
/// Same pattern after five seconds, for LevelFailed.
/// </summary>
IEnumerator LevelFailCoroutine () {
        yield return new WaitForSeconds(5.0f);
        	gameManager.StartCoroutine("LevelFailed");

}
    
}
