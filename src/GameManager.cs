using UnityEngine;
using System.Collections;

/// <summary>
/// Level timer and level end: the first of LevelComplete or LevelFailed to start ends the level, and
/// the UI shows it 3 seconds later.
/// </summary>
public class GameManager : MonoBehaviour
{
	public UIController uiController;
	public bool allowTimer;
	public float levelTime;
	bool levelEnded;

	void Update ()
	{
		if (allowTimer) {
			levelTime -= Time.deltaTime;
			if (levelTime <= 0) {
				levelTime = 0;
				StartCoroutine (LevelFailed ());
			}
		}
	}

	IEnumerator LevelComplete ()
	{
		return EndLevel (true);
	}

	IEnumerator LevelFailed ()
	{
		return EndLevel (false);
	}

	IEnumerator EndLevel (bool complete)
	{
		if (levelEnded)
			yield break;
		levelEnded = true;
		allowTimer = false;
		yield return new WaitForSeconds (3.0f);
		if (complete)
			uiController.LevelComplete ();
		else
			uiController.LevelFailed ();
	}
}
