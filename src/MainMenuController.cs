using UnityEngine;
using SelteMex;

public class MainMenuController : MonoBehaviour
{


	public GameObject loading;
	public GameObject[] MMPanel;
	public GameObject[] LSPanel;
	public int maxLevelsUnlocked;
	public GameObject[] levelsButt;


	public void PrivacyPolicy ()
	{
		
		Application.OpenURL ("http://samplestudio.example/privacy.html");
	}
	// Use this for initialization
	void Start ()
	{

		maxLevelsUnlocked = PlayerPrefs.GetInt ("LevelsUnlocked");


		MMAnimation ();
		MelrovikAds.logScreen ("MainMenu");
	}

	//Level Selection Panel Animation
	public void LSAnimation ()
	{
		foreach (GameObject panel in LSPanel) {
			panel.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		}
	}



	//Main Menu Panel Animation 
	public void MMAnimation ()
	{
		foreach (GameObject panel in MMPanel) {
			panel.GetComponent<ActivateOnEnable> ().StartCoroutine ("PlayTween");
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}




	public void PlayButton ()
	{

		gameObject.GetComponent<AudioSource> ().Play ();
		AlternateAdCall.CallInterstitialAd ("LevelSelection");

	}


	public void BackToMM ()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		LSAnimation ();
	}


	public void LoadLevel ()
	{
		loading.SetActive (true);

		Application.LoadLevel (Swipe1.levelno);
	}

	public void More ()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		#if UNITY_ANDROID
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
		#elif UNITY_IOS
		Application.OpenURL("https://itunes.apple.com/us/developer/sample-studio/idDEVELOPER_ID");
		#endif

	}

	public void Rate ()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		#if UNITY_ANDROID
		Application.OpenURL ("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
		#elif UNITY_IOS
		Application.OpenURL("https://itunes.apple.com/app/idAPP_STORE_ID");
		#endif
	}
}
