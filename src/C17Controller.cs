/*
 * Drives a model's landing gear through Animator bools and its ramp doors through one door clip
 * played forward or backward. Start opens the doors and, when DemoStart is set, begins a take-off
 * and landing cycle that switches every five seconds.
 */
using UnityEngine;
using System.Collections;

public class C17Controller : MonoBehaviour {

    public Animator LocalAnimator;
    public Animation RampDoors;

    public bool DemoStart = false;

	// Use this for initialization
	void Start () {
        OpenDoors();
        if (DemoStart)
            StartCoroutine(TakeOffMode());
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void GearUp()
    {
        // Setting both bools leaves only one gear state true after each call.
        LocalAnimator.SetBool("GearUp", true);
        LocalAnimator.SetBool("GearDown", false);
    }

    public void GearDown()
    {
        LocalAnimator.SetBool("GearDown", true);
        LocalAnimator.SetBool("GearUp", false);
    }

    public void CloseDoors()
    {
        // Closing plays the opening clip in reverse, so speed is negated and playback starts at
        // the clip's end.
        RampDoors["RampDoorsOpen"].speed = -1.0f;
        RampDoors["RampDoorsOpen"].time = RampDoors["RampDoorsOpen"].length;
        RampDoors.Play("RampDoorsOpen");
    }

    public void OpenDoors()
    {
        RampDoors["RampDoorsOpen"].speed = 1.0f;
        RampDoors["RampDoorsOpen"].time = 0;
        RampDoors.Play("RampDoorsOpen");
    }

    IEnumerator TakeOffMode()
    {
        GearUp();
        CloseDoors();
        yield return new WaitForSeconds(5.0f);
        // Each mode starts the other after its wait, so the two coroutines hand off to each other
        // with no end condition.
        StartCoroutine(LandingMode());

    }

    IEnumerator LandingMode()
    {
        OpenDoors();
        GearDown();
        yield return new WaitForSeconds(5.0f);
        StartCoroutine(TakeOffMode());
    }
}
