// Stand-in for the Unity engine (not Unity's code): the frame loop, time, scenes, settings, log and
// OnGUI buttons. Engine is the host side that the host program and the tests drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static string clicked;
		static int frame;
		static readonly List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public int frame;
		}

		public static void Click (string label) => clicked = label;

		public static void Run (float seconds)
		{
			for (int i = 0; i < seconds * 60; i++)
				Frame ();
		}

		internal static void Resume (Routine r)
		{
			if (!r.body.MoveNext ())
				return;
			r.wake = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frame;
			routines.Add (r);
		}

		static void Each (Func<MonoBehaviour, bool> ready, Action<MonoBehaviour> act)
		{
			foreach (var b in objects.ToArray ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ())
				if (b.gameObject.activeInHierarchy && ready (b))
					act (b);
		}

		public static void Frame ()
		{
			frame++;
			if (Application.next >= 0) {
				foreach (var o in objects.ToArray ())
					o.SetActive (false);
				objects.Clear ();
				routines.Clear ();
				touching.Clear ();
				Application.loadedLevel = Application.next;
				Application.next = -1;
				scenes [Application.loadedLevel] ();
			}
			Time.time += Time.deltaTime;
			Each (b => !b.awoken, b => {
				b.awoken = true;
				b.Call ("Awake", null);
				if (b.enabled)
					b.Call ("OnEnable", null);
			});
			Each (b => b.awoken && b.enabled && !b.started, b => {
				b.started = true;
				b.Call ("Start", null);
			});
			Each (b => b.started && b.enabled, b => b.Call ("Update", null));
			foreach (var r in routines.ToArray ()) {
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (r.frame < frame && Time.time >= r.wake) {
					routines.Remove (r);
					Resume (r);
				}
			}
			var live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).ToArray ();
			foreach (var body in live.OfType<Rigidbody> ())
				if (!body.isKinematic)
					body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			foreach (var a in live.OfType<Animation> ())
				a.Advance ();
			var colliders = live.OfType<Collider> ().Where (c => c.enabled).ToArray ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (a.gameObject == b.gameObject || !a.Overlaps (b))
						continue;
					now.Add ((a, b));
					bool first = !touching.Contains ((a, b));
					if (a.isTrigger || b.isTrigger) {
						if (first) {
							a.gameObject.Send ("OnTriggerEnter", b);
							b.gameObject.Send ("OnTriggerEnter", a);
						}
						a.gameObject.Send ("OnTriggerStay", b);
						b.gameObject.Send ("OnTriggerStay", a);
					} else {
						var m = first ? "OnCollisionEnter" : "OnCollisionStay";
						a.gameObject.Send (m, new Collision { collider = b });
						b.gameObject.Send (m, new Collision { collider = a });
					}
				}
			touching = now;
			Each (b => b.started && b.enabled, b => b.Call ("OnGUI", null));
			clicked = null;
		}
	}

	public static class Time
	{
		public static float timeScale = 1, time;
		/// <summary>
		/// deltaTime here is always timeScale/60, as if each frame lasted 1/60 s; Unity measures
		/// the real frame time.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class Application
	{
		public static int loadedLevel;
		internal static int next = -1;

		public static void LoadLevel (int index) => next = index;

		public static void OpenURL (string url) => Debug.Log ("OpenURL " + url);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values here live in memory for the run only; Unity's PlayerPrefs saves them to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) => ints.TryGetValue (key, out var v) ? v : defaultValue;

		public static void SetInt (string key, int value) => ints [key] = value;

		public static void DeleteAll () => ints.Clear ();
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public struct Rect
	{
		/// <summary>
		/// This Rect ignores its arguments; Unity's stores position and size.
		/// </summary>
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public static class GUI
	{
		/// <summary>
		/// A button here is pressed when its text equals the label given to Engine.Click, and the
		/// rect is never checked; Unity checks the pointer against the rect.
		/// </summary>
		public static bool Button (Rect position, string text)
		{
			if (text != Engine.clicked)
				return false;
			Engine.clicked = null;
			return true;
		}
	}
}
