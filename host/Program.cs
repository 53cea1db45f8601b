// The host program: it plays Unity's part for these scripts. It loads scene 0, or the index given, and
// runs one frame after each command typed on standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Scenes have to be registered before the first Frame, because Frame calls the builder for the
// index that LoadLevel recorded; an index with no builder makes that Frame throw.
Scenes.Register ();
Application.LoadLevel (args.Length > 0 ? int.Parse (args [0]) : 0);
Engine.Frame ();
string line;
while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
	var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0)
		continue;
	try {
		switch (w [0]) {
		case "move":
			Find (w [1]).transform.position = new Vector3 (float.Parse (w [2]), float.Parse (w [3]), float.Parse (w [4]));
			break;
		case "click":
			// The rest of the line is joined with single spaces so that labels such as "Submit
			// Score" match; the label stays set through the Frame below, where a GUI.Button with
			// that text returns true.
			Engine.Click (string.Join (" ", w.Skip (1)));
			break;
		case "wait":
			// For example, "wait 3" runs 180 frames here, plus the one Frame after the switch.
			Engine.Run (float.Parse (w [1]));
			break;
		case "load":
			Application.LoadLevel (int.Parse (w [1]));
			break;
		case "show":
			Show (w.Length > 1 ? Find (w [1]) : null);
			break;
		default:
			if (w.Length < 2)
				throw new ArgumentException ("Unknown command " + w [0]);
			// Any other command is an object name, a method and an optional whole number:
			// "MainMenu SelectLevel 2" calls SelectLevel(2) on each behaviour of that object that
			// has the method.
			Find (w [0]).SendMessage (w [1], w.Length > 2 ? int.Parse (w [2]) : null);
			break;
		}
		Engine.Frame ();
	} catch (Exception e) {
		Console.WriteLine (e.Message);
	}
}

// Unlike GameObject.Find, this also finds inactive objects.
static GameObject Find (string name) => Engine.objects.Find (o => o.name == name) ?? throw new ArgumentException ("No object named " + name);

static void Show (GameObject only)
{
	Console.WriteLine ($"level {Application.loadedLevel} time {Time.time:F2} timeScale {Time.timeScale}");
	foreach (var o in Engine.objects.Where (o => only == null || o == only)) {
		var parts = new List<string> { o.name, o.activeInHierarchy ? "active" : "inactive", o.transform.position.ToString () };
		if (o.GetComponent<Text> () is Text text)
			parts.Add ("text \"" + text.text + "\"");
		if (o.GetComponent<Slider> () is Slider slider)
			parts.Add ("value " + slider.value);
		if (o.GetComponent<Image> () is Image image)
			parts.Add ("fill " + image.fillAmount);
		if (o.GetComponent<Animation> ()?.playing is AnimationState state)
			parts.Add ($"playing {state.name} at {state.time:F2}s speed {state.speed}");
		if (o.GetComponent<Animator> () is Animator animator)
			parts.AddRange (animator.values.Select (v => v.Key + " " + v.Value));
		Console.WriteLine (string.Join (" ", parts));
	}
}
