/*
 * Moves a runner along a loop of waypoints until it is caught or reaches an escape point. Update
 * calls EscapeRun each frame; this starts the run animation once, steers toward
 * waypoints[curretTargetNumber] at 8 units a second, and on capture plays a one-time fall. Trigger
 * contacts advance the waypoint index or set escaped, and DogScript sets caught.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyRun : MonoBehaviour
{

	public GameObject cam;
	public bool caught;
	public bool fell;
	public bool startedRunning;
	public bool escaped;
	public Transform[] waypoints;
	public int previousTargetNumber;
	public int curretTargetNumber;
	private Transform _transform;
	public Transform dog;
	public bool dogSpotted;
	
	void Start ()
	{				
		caught = false;
		fell = false;
		startedRunning = false;
		previousTargetNumber = 0;
		curretTargetNumber = 0;
		_transform = transform;
		dogSpotted = false;
		
	}
	
	void Update ()
	{
		EscapeRun ();
	}
	
	void RandomRun ()
	{		
		if (!startedRunning) {
			animation.clip = animation ["running_inPlace"].clip;
			animation.Play ();
			startedRunning = true;
		}
		
		if (!caught) {
			
			if (!escaped) {
				_transform.LookAt (waypoints [curretTargetNumber]);
				_transform.Translate (0, 0, 20 * Time.deltaTime);
			} else {
				
			}
	
		} else {
			GetComponent<AudioSource>().enabled = true;
		animation.clip = animation ["fall_flat"].clip;
		animation.Play ();
			
		}
	}
	void EscapeRun ()
	{		
		if (!startedRunning) {
			animation.clip = animation ["run"].clip;
			animation.Play ();
			startedRunning = true;
		}
		
		if (!caught) {
			
			if (!escaped) {
				_transform.LookAt (waypoints [curretTargetNumber]);
				_transform.Translate (0, 0, 8 * Time.deltaTime);
			} else {
				
			}
	
		} else {			
			// fell makes the capture setup run once, and making the body kinematic stops physics
			// forces from moving it while it falls.
			if (!fell) {
				rigidbody.isKinematic = true;
				if (GetComponent<AudioSource> ())
					audio.Play ();
				animation.clip = animation ["fall"].clip;
				animation.wrapMode = WrapMode.Once;
				animation.Play ();
				fell = true;
			}


			if (Application.loadedLevel == 2 || Application.loadedLevel == 5)
				StartCoroutine (ThiefCaughtCam ());
		}
	}	
	
	IEnumerator ThiefCaughtCam ()
	{
		yield return new WaitForSeconds (2.0f);
		cam.SetActive (true);
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.CompareTag ("Waypoint")) {
			// Example: with three waypoints the index goes 0, 1, 2, then back to 0.
			if (curretTargetNumber < (waypoints.Length - 1)) {
				curretTargetNumber++;
			} else {
				curretTargetNumber = 0;
			}		
		}	
		
		if (col.gameObject.CompareTag ("LastWaypoint")) {
			// Disabling the collider makes this waypoint count once, and the index is not wrapped
			// here.
			col.gameObject.GetComponent<Collider> ().enabled = false;
			curretTargetNumber++;
		}
		
		if (col.gameObject.CompareTag ("EscapePoint")) {
			col.gameObject.GetComponent<Collider> ().enabled = false;
			escaped = true;
		}
		
	}

}
