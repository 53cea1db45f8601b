/*
 * Drives the player's dog: the sniff and attack actions open short timed windows that the trigger
 * and collision handlers check. Sniffing inside a TargetItem zone marks the item found, retags it
 * as Enemy and, four seconds later, turns it into a solid runner. Attacking while touching an
 * Enemy catches it and starts the level-complete coroutine once. Reaching the bomb or falling
 * below a set height ends the level through the shared GameManager.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DogScript : MonoBehaviour
{
	private TouchController leftStick;
	public bool ended;
	public GameObject arrow;
	public GameObject sniffButton;
	public GameObject attackButton;
	public GameObject UI_inGame;
	public GameObject bombCam;
	public GameObject policeman;

	public AudioClip sniff;
	public AudioClip attack;
	public AudioClip bark;

	public GameObject poppup;
	public Text poppupText;
	private Transform _transform;

	public Slider distanceSlider;
	private bool updateSlider;

	public bool isAttacking;
	public bool isSniffing;
	public bool itemFound;


	public Transform Enemy;
	private EnemyRun enemyRun;

	public Transform bomb;


	public GameManager gameManager;

	void Start ()
	{	
		// Needs an object named "CONTROL-FREAK" with a TouchController in the scene; without it
		// this lookup throws.
		leftStick = GameObject.Find ("CONTROL-FREAK").GetComponent<TouchController> ();
		ended = false;
		_transform = GetComponent<Transform> ();
		updateSlider = false;
		isAttacking = false;
		itemFound = false;
		isSniffing = false;

		if (Enemy) {
			enemyRun = Enemy.gameObject.GetComponent<EnemyRun> ();
		}

	}

	void Update ()
	{
		if(transform.position.y < 150)
		{
			gameManager.StartCoroutine("LevelFailed");
		}
		SliderUpdate ();
	}


	void OnTriggerEnter (Collider col)
	{
		if (col.CompareTag ("Bomb")) {
			// In level index 7, reaching the bomb completes the level. In other levels it ends
			// play, switches to the bomb camera, unparents and shows the policeman, disables the
			// bomb collider so this fires once, and stops the timer.
			if(Application.loadedLevel == 7)
			{	gameManager.StartCoroutine("LevelComplete");
			}
			else
			{
				ended = true;
				UI_inGame.SetActive (false);
				bombCam.SetActive (true);
				policeman.transform.parent = null;
				policeman.SetActive (true);
				col.collider.enabled = false;
				gameManager.allowTimer = false;
			}
		}
		
		if (col.CompareTag ("EnemySight")) {
				Debug.Log("trig");
				enemyRun.dogSpotted = true;
		}
		if (col.CompareTag ("ThiefZone")) {
			Enemy.GetComponent<EnemyRun> ().enabled = true;
		}
	}

	void OnTriggerStay (Collider col)
	{
		// The find counts only during the four-second sniff window, and the retag to "Enemy" is
		// what lets the collision handlers below treat the item as the target.
		if (col.CompareTag ("TargetItem")) {
			Debug.Log ("Mil Gaya?");
			if (isSniffing) {
				Debug.Log ("Ek Minute");
				itemFound = true;
				StartCoroutine (ItemFoundBool ());
				// The "Bag" child is unparented so it stays in place when the item starts moving.
				col.transform.FindChild ("Bag").transform.parent = null;
				arrow.GetComponent<LookAt> ().target [0] = col.gameObject;
				arrow.SetActive (true);
				Enemy = col.gameObject.transform;
				Enemy.gameObject.tag = "Enemy";
				enemyRun = Enemy.GetComponent<EnemyRun> ();
			}
		}
	}

	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.CompareTag ("Enemy")) {
			Debug.Log ("coll");
			// A hit counts only within the half-second window that Attack opens.
			if (isAttacking) {
				Debug.Log ("coll2");
				enemyRun.caught = true;
				gameManager.allowTimer = false;
				UI_inGame.SetActive (false);
				// ended makes LevelComplete start only once, even though both collision callbacks
				// and later frames keep matching.
				if (!ended) {
					transform.position = Vector3.Lerp (transform.position, col.transform.position, 0.05f);
					gameManager.StartCoroutine("LevelComplete");
					ended = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Covers contact that began before the attack, because OnCollisionEnter does not fire again
	/// while the bodies stay touching.
	/// </summary>
	void OnCollisionStay (Collision col)
	{
		if (col.gameObject.CompareTag ("Enemy")) {
			Debug.Log ("collstay");
			if (isAttacking) {
				Debug.Log ("collstay2");
				enemyRun.caught = true;
				gameManager.allowTimer = false;
				UI_inGame.SetActive (false);
				if (!ended) {
					transform.position = Vector3.Lerp (transform.position, col.transform.position, 0.05f);
					gameManager.StartCoroutine("LevelComplete");
					ended = true;
				}
			}
		}
	}

	IEnumerator LvlComp ()
	{
		yield return new WaitForSeconds (5.0f);
		gameManager.StartCoroutine("LevelComplete");
	}

	public void Sniff ()
	{
		// Both actions are ignored while the "Jump High2" animation is playing.
		if (!animation.IsPlaying (animation ["Jump High2"].name)) {
			if (Application.loadedLevel == 3 || Application.loadedLevel == 7) {
				updateSlider = true;
			}
			GetComponent<AudioSource> ().clip = sniff;
			GetComponent<AudioSource> ().Play ();
			isSniffing = true;
			animation.clip = animation ["start & End Eating"].clip;
			animation ["start & End Eating"].speed = 3;
			animation.Play ();
			StartCoroutine (SniffBool ());
		}
	}
	
	public void Attack ()
	{
		if (!animation.IsPlaying (animation ["Jump High2"].name)) {
			Debug.Log (GetComponent<CharacterController> ().velocity);
			isAttacking = true;
			GetComponent<AudioSource> ().clip = attack;
			GetComponent<AudioSource> ().Play ();
			animation.clip = animation ["Attack Jump2"].clip;
			animation ["Attack Jump2"].speed = 1;
			animation.Play ();
			StartCoroutine (AttackBool ());
		}
	}

	public void SliderUpdate ()
	{
		if (updateSlider) {
			// Example: at 1430 units from the bomb the value is 2 below maxValue, and the slider
			// clamps it to its own minimum.
			distanceSlider.value = distanceSlider.maxValue - Vector3.Distance (_transform.position, bomb.position)/715;
		}
	}

	IEnumerator SliderUpdateBool ()
	{
		yield return new WaitForSeconds (10.0f);
		updateSlider = false;
	}
	IEnumerator AttackBool ()
	{		
		yield return new WaitForSeconds (0.5f);
		Debug.Log ("Kha liya");
		isAttacking = false;
	}

	/// <summary>
	/// Closes the four-second sniff window opened by Sniff, then in level indices 1 and 4 reports a
	/// search that found nothing.
	/// </summary>
	IEnumerator SniffBool ()
	{		
		yield return new WaitForSeconds (4.0f);
		Debug.Log ("Done");
		isSniffing = false;
		if(Application.loadedLevel == 1 ||Application.loadedLevel == 4)
		{
			if (!itemFound) 
			{				
					poppupText.text = "Nothing found";
					poppup.SetActive(true);

			
			}	
		}
	
	}
	
	IEnumerator ItemFoundBark ()
	{		
		yield return new WaitForSeconds (0.5f);
		// Half a second after a find, swaps the sniff button for the attack button.
		sniffButton.SetActive (false);
		attackButton.SetActive (true);
	}

	/// <summary>
	/// Four seconds after the find, it makes the item's collider solid so OnCollisionEnter can
	/// fire, and starts the item running.
	/// </summary>
	IEnumerator ItemFoundBool ()
	{		
		StartCoroutine (ItemFoundBark ());	
		
		yield return new WaitForSeconds (4.0f);
		Debug.Log ("Han Mil Gaya?");

		Enemy.gameObject.GetComponent<EnemyRun> ().enabled = true;
		Enemy.GetComponent<BoxCollider> ().isTrigger = false;

		Enemy.GetComponent<BoxCollider> ().size = new Vector3 (1, 2, 1);
		poppupText.text = "Follow and catch the criminal.";
		poppup.SetActive(true);
		if(Application.loadedLevel == 1 || Application.loadedLevel == 4)
		{
			
			poppupText.text = "Follow and catch the criminal.";
			poppup.SetActive(true);
		}
	}
}
