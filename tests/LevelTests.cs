using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	static bool Shown (string name) => Play.Find (name).activeInHierarchy;

	[Fact]
	public void HintStartsTimeAndPauseKeepsTheSoundSetting ()
	{
		Play.Load (1);
		Assert.Equal (0, Time.timeScale);
		Assert.False (Shown ("PauseButton"));
		Play.Tap ("UI", "HintOK");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("LevelObjective"));
		Assert.True (Shown ("PauseButton"));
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
		dog.animation.Play ("Jump High2");
		Play.Tap ("UI", "DogSniff");
		Assert.False (dog.isSniffing);
		Engine.Run (2);
		Play.Tap ("UI", "DogSniff");
		Assert.True (dog.isSniffing && dog.audio.isPlaying);
		Assert.True (dog.animation.IsPlaying ("start & End Eating"));
		Assert.Equal (1 - 60 / 715f, Play.Get<Slider> ("DistanceSlider").value, 4);
		Play.Find ("Dog").transform.position = new Vector3 (0, 200, -30);
		Engine.Frame ();
		Assert.Equal (1 - 30 / 715f, Play.Get<Slider> ("DistanceSlider").value, 4);
		Engine.Run (4);
		Assert.False (dog.isSniffing);
	}
}
