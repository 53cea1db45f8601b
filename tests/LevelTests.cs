/*
 * Plays the level scenes through Play and the engine clock to check the in-game flow: the hint
 * that starts time, pausing, sniffing, the thief chase, bomb defusal, and level completion and
 * failure. Each test loads a scene, sends UI messages, advances time with Engine.Run or single
 * frames, and then reads visibility, component fields, PlayerPrefs and the drained log.
 * PlayerPrefs and Time.timeScale survive a scene load, so tests set the values they rely on before
 * loading.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Reads activeInHierarchy, so it is true only while the object and all its parents are active.
	/// </summary>
	static bool Shown (string name) => Play.Find (name).activeInHierarchy;

	[Fact]
	public void HintStartsTimeAndPauseKeepsTheSoundSetting ()
	{
		// Play.Load sets the time scale to 1, yet the scene opens at 0, so the hint stops time
		// itself.
		Play.Load (1);
		Assert.Equal (0, Time.timeScale);
		Assert.False (Shown ("PauseButton"));
		Play.Tap ("UI", "HintOK");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("LevelObjective"));
		Assert.True (Shown ("PauseButton"));
		// Written before pausing so the later read shows that pause and resume leave it unchanged.
		PlayerPrefs.SetInt ("Sound", 1);
		Play.Log ();
		Play.Tap ("UI", "PauseGame");
		Assert.True (Shown ("PausePanel"));
		Assert.False (Shown ("InGame") || Shown ("PauseButton"));
		Assert.Contains ("getInterestitial Pause", Play.Log ());
		Play.Tap ("UI", "ResumeGame");
		Assert.False (Shown ("PausePanel"));
		Assert.True (Shown ("InGame") && Shown ("PauseButton"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		// Each tap toggles the scale, from 1 to 0 and then back to 1.
		Play.Tap ("UI", "ChangeTimeScale");
		Assert.Equal (0, Time.timeScale);
		Play.Tap ("UI", "ChangeTimeScale");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SniffOpensAFourSecondWindowAndMetersTheBombInScene3 ()
	{
		Play.Load (3);
		Play.Tap ("UI", "HintOK");
		var dog = Play.Get<DogScript> ("Dog");
		// The sniff tap is refused while this jump plays, and accepted two seconds later.
		dog.animation.Play ("Jump High2");
		Play.Tap ("UI", "DogSniff");
		Assert.False (dog.isSniffing);
		Engine.Run (2);
		Play.Tap ("UI", "DogSniff");
		Assert.True (dog.isSniffing && dog.audio.isPlaying);
		Assert.True (dog.animation.IsPlaying ("start & End Eating"));
		// The last argument compares the values to four decimal places.
		Assert.Equal (1 - 60 / 715f, Play.Get<Slider> ("DistanceSlider").value, 4);
		// After the move, the expected value goes from 1 − 60/715 to 1 − 30/715 within one frame,
		// so the slider follows the dog's position every frame.
		Play.Find ("Dog").transform.position = new Vector3 (0, 200, -30);
		Engine.Frame ();
		Assert.Equal (1 - 30 / 715f, Play.Get<Slider> ("DistanceSlider").value, 4);
		Engine.Run (4);
		Assert.False (dog.isSniffing);
	}

	[Fact]
	public void OnlyScenes1And4ReportAnEmptySniffAndOnly3And7MeterTheBomb ()
	{
		// Each scene is sniffed and then run for 4.1 seconds, just past the window, before its
		// popup, text and slider are read.
		foreach (var scene in new[] { 1, 2, 4, 7 }) {
			Play.Load (scene);
			Play.Tap ("UI", "HintOK");
			Play.Tap ("UI", "DogSniff");
			Engine.Run (4.1f);
			Assert.Equal (scene == 1 || scene == 4, Shown ("Poppup"));
			// In scenes 2 and 7 the text stays null.
			Assert.Equal (scene == 1 || scene == 4 ? "Nothing found" : null, Play.Get<Text> ("PoppupText").text);
			Assert.Equal (scene == 7 ? 1 - 60 / 715f : 0, Play.Get<Slider> ("DistanceSlider").value, 4);
		}
		Play.Load (4);
		Play.Tap ("UI", "HintOK");
		Play.Tap ("UI", "DogSniff");
		Engine.Run (2);
		// Moving the dog here in the middle of a scene 4 sniff brings up the attack button in
		// place of the empty-sniff popup.
		Play.Find ("Dog").transform.position = new Vector3 (28, 200, 0);
		Engine.Run (2.1f);
		Assert.True (Shown ("AttackButton"));
		Assert.False (Shown ("Poppup"));
	}

	[Fact]
	public void LeaveRetryAndNextLevel ()
	{
		Play.Load (7);
		Play.Tap ("UI", "LoadNextLevel");
		// The next-level tap goes from scene 7 to scene 0, and from scene 3 to scene 4.
		Assert.Equal (0, Application.loadedLevel);
		Play.Load (3);
		Play.Tap ("UI", "LoadNextLevel");
		Assert.Equal (4, Application.loadedLevel);
		Play.Tap ("UI", "HintOK");
		Play.Tap ("UI", "RestartRetry");
		Assert.Equal (4, Application.loadedLevel);
		Assert.True (Shown ("LevelObjective"));
		Play.Tap ("UI", "BackToMM");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SniffedThiefFleesAndIsCaughtOnlyInTheAttackWindow ()
	{
		Play.Load (2);
		Play.Tap ("UI", "HintOK");
		var dog = Play.Find ("Dog").transform;
		var thief = Play.Get<EnemyRun> ("Thief");
		// From this spot a sniff finds the thief. The arrow's direction is compared through
		// ToString, so only the printed digits need to match.
		dog.position = new Vector3 (28, 200, 0);
		Play.Tap ("UI", "DogSniff");
		Engine.Frame ();
		var arrow = Play.Find ("Arrow").transform;
		Assert.True (Shown ("Arrow"));
		Assert.Equal ((thief.transform.position - arrow.position).normalized.ToString (), arrow.forward.ToString ());
		Assert.Null (Play.Find ("Bag").transform.parent);
		Assert.Equal ("Enemy", thief.tag);
		// The attack button replaces the sniff button after 0.6 seconds. By 4.1 seconds the thief
		// is running and the chase popup shows.
		Engine.Run (0.6f);
		Assert.True (Shown ("AttackButton"));
		Assert.False (Shown ("SniffButton"));
		Engine.Run (3.5f);
		Assert.True (thief.enabled);
		Assert.Equal ("Follow and catch the criminal.", Play.Get<Text> ("PoppupText").text);
		// Reaching the thief 0.6 seconds after an attack tap does not catch it, but reaching it in
		// the frame right after the tap does.
		Play.Tap ("UI", "DogAttack");
		Engine.Run (0.6f);
		dog.position = thief.transform.position;
		Engine.Frame ();
		Assert.False (thief.caught);
		// The log is drained here so the final count sees only this catch.
		Play.Log ();
		Play.Tap ("UI", "DogAttack");
		dog.position = thief.transform.position;
		Engine.Frame ();
		Assert.True (thief.caught && thief.animation.IsPlaying ("fall"));
		// A catch stops the timer and hides the controls. The caught camera follows after 2.1
		// seconds and the complete panel one second later, opening once.
		Assert.False (Play.Get<GameManager> ("GameManager").allowTimer);
		Assert.False (Shown ("InGame"));
		Engine.Run (2.1f);
		Assert.True (Shown ("CaughtCam"));
		Engine.Run (1);
		Assert.True (Shown ("LevelCompletePanel"));
		Assert.Single (Regex.Matches (Play.Log (), "LevelCompletePanel opens"));
	}

	[Fact]
	public void ThiefZoneStartsTheThiefAlongItsWaypointsToTheEscapePoint ()
	{
		Play.Load (1);
		Play.Tap ("UI", "HintOK");
		var thief = Play.Get<EnemyRun> ("Thief");
		// The dog at this point sets the spotted flag, and the next position starts the thief's
		// run.
		Play.Find ("Dog").transform.position = new Vector3 (-30, 200, 0);
		Engine.Frame ();
		Assert.True (thief.dogSpotted);
		Play.Find ("Dog").transform.position = new Vector3 (30, 200, -30);
		Engine.Frame ();
		Assert.True (thief.enabled);
		// The target index reaches 1 after 6 seconds and 2 after 5 more, and by then W2's collider
		// is disabled.
		Engine.Run (6);
		Assert.Equal (1, thief.curretTargetNumber);
		Engine.Run (5);
		Assert.Equal (2, thief.curretTargetNumber);
		Assert.False (Play.Get<Collider> ("W2").enabled);
		Engine.Run (6);
		Assert.True (thief.escaped);
		var at = thief.transform.position;
		Engine.Run (1);
		Assert.Equal (at, thief.transform.position);
		// Putting the thief back on W1 resets the index to 0 within one frame.
		thief.transform.position = Play.Find ("W1").transform.position;
		Engine.Frame ();
		Assert.Equal (0, thief.curretTargetNumber);
	}

	[Fact]
	public void CompletingALevelRaisesTheUnlockAndAsksForOneVideoPerLoad ()
	{
		// Completing scene 3 with 2 unlocked raises the count to 4. Completing scene 1 later
		// leaves it at 4.
		PlayerPrefs.SetInt ("LevelsUnlocked", 2);
		Play.Load (3);
		Play.Log ();
		Play.Tap ("UI", "LevelComplete");
		Assert.True (Shown ("LevelCompletePanel"));
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelsUnlocked"));
		// A failure asks for one video, and after a retry reloads the scene a new failure asks
		// again.
		Play.Tap ("UI", "LevelFailed");
		Assert.Single (Regex.Matches (Play.Log (), "ShowUnityVideo"));
		Play.Tap ("UI", "RestartRetry");
		Play.Tap ("UI", "LevelFailed");
		Assert.Contains ("ShowUnityVideo", Play.Log ());
		Play.Load (1);
		Play.Tap ("UI", "LevelComplete");
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelsUnlocked"));
	}

	[Fact]
	public void FallingOrRunningOutOfTimeFailsTheLevelOnce ()
	{
		Play.Load (1);
		Play.Tap ("UI", "HintOK");
		Play.Log ();
		// At height 100 the level fails within 3.1 seconds. A later LevelComplete coroutine opens
		// no panel.
		Play.Find ("Dog").transform.position = new Vector3 (0, 100, 0);
		Engine.Run (3.1f);
		Assert.True (Shown ("LevelFailedPanel"));
		Play.Get<GameManager> ("GameManager").StartCoroutine ("LevelComplete");
		Engine.Run (3.1f);
		Assert.False (Shown ("LevelCompletePanel"));
		var log = Play.Log ();
		Assert.Single (Regex.Matches (log, "LevelFailedPanel opens"));
		Assert.Single (Regex.Matches (log, "ShowUnityVideo"));
		Play.Load (1);
		Play.Tap ("UI", "HintOK");
		// The timer fails the level between 119.9 and 123.1 seconds after the hint.
		Engine.Run (119.9f);
		Assert.False (Shown ("LevelFailedPanel"));
		Engine.Run (3.2f);
		Assert.True (Shown ("LevelFailedPanel"));
	}

	[Fact]
	public void DogFindsTheBombAndThePolicemanDefusesIt ()
	{
		Play.Load (1);
		Play.Tap ("UI", "HintOK");
		// This spot reaches the bomb: the bomb camera shows, the policeman is detached and shown,
		// and the timer stops.
		Play.Find ("Dog").transform.position = new Vector3 (0, 200, -60);
		Engine.Frame ();
		Assert.True (Shown ("BombCam") && Shown ("Policeman"));
		Assert.Null (Play.Find ("Policeman").transform.parent);
		Assert.False (Play.Get<GameManager> ("GameManager").allowTimer);
		Engine.Run (1);
		Assert.False (Shown ("InGame"));
		Assert.True (Shown ("DefuseButton"));
		Assert.True (Play.Get<Animation> ("Policeman").IsPlaying ("plant"));
		// Releasing after one second hides the splash and resets its fill to 0.
		Play.Tap ("UI", "DefuseStart");
		Engine.Run (1);
		Play.Tap ("UI", "DefuseStop");
		Assert.False (Shown ("DefuseSplash"));
		Assert.Equal (0, Play.Get<Image> ("DefuseSplash").fillAmount);
		Play.Tap ("UI", "DefuseStart");
		// After 198 held frames the splash still shows. 0.05 seconds more completes the level.
		for (int i = 0; i < 198; i++)
			Engine.Frame ();
		Assert.True (Shown ("DefuseSplash"));
		Engine.Run (0.05f);
		Assert.False (Shown ("DefuseSplash"));
		Assert.True (Shown ("LevelCompletePanel"));
	}

	[Fact]
	public void TheBombCompletesScene7AtOnce ()
	{
		Play.Load (7);
		Play.Tap ("UI", "HintOK");
		// In scene 7 the same spot completes the level with no policeman and no bomb camera.
		Play.Find ("Dog").transform.position = new Vector3 (0, 200, -60);
		Engine.Run (3.1f);
		Assert.False (Shown ("Policeman") || Shown ("BombCam"));
		Assert.True (Shown ("LevelCompletePanel"));
	}

	[Fact]
	public void PartnerWalksTowardTheDogUntilWithin15 ()
	{
		Play.Load (1);
		Play.Tap ("UI", "HintOK");
		Transform partner = Play.Find ("Partner").transform, dog = Play.Find ("Dog").transform;
		// One frame closes the gap by 0.1 at speed 0.3. At 10 apart, within 15, the speed drops to
		// 0.
		var before = Vector3.Distance (partner.position, dog.position);
		Engine.Frame ();
		Assert.Equal (before - 0.1f, Vector3.Distance (partner.position, dog.position), 3);
		Assert.Equal (0.3f, Play.Get<Animator> ("Partner").GetFloat ("speed"));
		dog.position = partner.position + new Vector3 (10, 0, 0);
		Engine.Frame ();
		Assert.Equal (0, Play.Get<Animator> ("Partner").GetFloat ("speed"));
	}

	[Fact]
	public void CarAndBusDriveRoundTheirWaypoints ()
	{
		Play.Load (1);
		Play.Tap ("UI", "HintOK");
		Engine.Run (14);
		var car = Play.Get<RunCircles> ("Car");
		var bus = Play.Get<RunCircles2> ("Bus");
		Assert.Equal ((2, 0), (car.previousWaypoint, car.currentWaypoint));
		Assert.Equal ((2, 0), (bus.previousWaypoint, bus.currentWaypoint));
	}

	[Fact]
	public void FollowCameraComesOnSixSecondsAfterTimeStarts ()
	{
		Play.Load (1);
		var follow = Play.Get<SU_CameraFollow> ("MainCamera");
		// The camera stays off while the hint holds time at 0, then turns on between 5.8 and 6.2
		// seconds after the hint, positioned at the dog.
		Engine.Run (7);
		Assert.False (follow.enabled);
		Play.Tap ("UI", "HintOK");
		Engine.Run (5.8f);
		Assert.False (follow.enabled);
		Engine.Run (0.4f);
		Assert.True (follow.enabled);
		Assert.Equal (Play.Find ("Dog").transform.position, follow.transform.position);
	}
}
