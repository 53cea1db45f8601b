using UnityEngine;
using System.Collections;

public class SetCamScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
		StartCoroutine (Enable ());
	}
	
	// Update is called once per frame
	void Update () {
	 
	}

	IEnumerator Enable(){
		// The follow camera starts six seconds in and must be on this object.
		yield return new WaitForSeconds(6);
		GetComponent<SU_CameraFollow> ().enabled = true;
	}
}
