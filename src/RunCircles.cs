/*
 * Moves the object around the waypoint array in a loop, turning each frame toward a point blended
 * from the previous to the current waypoint; any Waypoint-tagged trigger advances the target.
 */
using UnityEngine;

public class RunCircles : MonoBehaviour {

	public bool destroy;
	public float speedFactor;
	public GameObject[] waypoint;
	public float i;

	public int previousWaypoint;
	public int currentWaypoint;


	void Start () {
		i = 0;
		previousWaypoint = 0;
		currentWaypoint = 0;
	}


	void Update () {
		// The blend grows per frame, not per second; Lerp clamps it, so after 100 frames the aim
		// is the current waypoint itself.
		i += 0.01f;
		transform.LookAt (Vector3.Lerp(waypoint[previousWaypoint].transform.position, waypoint[currentWaypoint].transform.position, i));
		transform.Translate (0, 0, speedFactor*Time.deltaTime);
	}

	void OnTriggerEnter (Collider col){

		if (col.gameObject.CompareTag ("Waypoint")) {

			if (currentWaypoint < waypoint.Length-1) {
				i = 0;
				previousWaypoint = currentWaypoint;
				currentWaypoint++;
			
			} else {
				i = 0;
				if(destroy == true){
					Destroy (gameObject);
				}			
				previousWaypoint = waypoint.Length-1;
				currentWaypoint = 0;
			}
	
		}
	}
}
