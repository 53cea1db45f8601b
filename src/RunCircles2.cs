/*
 * Sends the rigidbody in a straight line at speedFactor toward the current waypoint, re-aiming
 * only when a trigger is entered; a Waypoint-tagged trigger advances the target, wrapping to index
 * 0 after the last.
 */
using UnityEngine;

public class RunCircles2 : MonoBehaviour {

	public bool destroy;
	public float speedFactor;
	public GameObject[] waypoint;
	public float i;

	public int previousWaypoint;
	public int currentWaypoint;


	void Start () {
		previousWaypoint = 0;
		currentWaypoint = 0;
		transform.LookAt (waypoint [currentWaypoint].transform);
		rigidbody.velocity = transform.forward * speedFactor;
	}


	void Update () {

	}

	void OnTriggerEnter (Collider col){

		if (col.gameObject.CompareTag ("Waypoint")) {

			if (currentWaypoint < waypoint.Length-1) {
				previousWaypoint = currentWaypoint;
				currentWaypoint++;
			
			} else {
				if(destroy == true){
					Destroy (gameObject);
				}			
				previousWaypoint = waypoint.Length-1;
				currentWaypoint = 0;
			}
	
		}
		// Runs for every trigger entered, tagged or not, so any trigger contact re-aims at the
		// current waypoint and resets the speed.
		transform.LookAt (waypoint [currentWaypoint].transform);
		rigidbody.velocity = transform.forward * speedFactor;
	}
}
