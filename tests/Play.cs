using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes as the host program does: loads them, runs frames, taps buttons and reads the log.
/// </summary>
static class Play
{
	static readonly StringWriter log = new StringWriter ();

	static Play ()
	{
		Scenes.Register ();
		Console.SetOut (log);
	}

	/// <summary>Opens a scene as the editor would, with time running, and starts a new log.</summary>
	public static void Load (int scene)
	{
		Time.timeScale = 1;
		Application.LoadLevel (scene);
		Engine.Frame ();
	}

	public static GameObject Find (string name) => Engine.objects.Find (o => o.name == name);

	public static T Get<T> (string name) => Find (name).GetComponent<T> ();

	public static void Tap (string name, string method, object value = null)
	{
		Find (name).SendMessage (method, value);
		Engine.Frame ();
	}

	/// <summary>What the game has logged since the last read.</summary>
	public static string Log ()
	{
		var text = log.ToString ();
		log.GetStringBuilder ().Clear ();
		return text;
	}
}
