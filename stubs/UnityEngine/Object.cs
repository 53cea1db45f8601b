// Stand-in for the Unity engine (not Unity's code): objects, components and messages, with only the
// members that the project's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Instantiate here takes only a GameObject and copies its position, its active flag and a
		/// shallow clone of each component but the transform, with no children; Unity copies the
		/// whole hierarchy and also accepts a component.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			var from = (GameObject)original;
			var copy = new GameObject (from.name + "(Clone)");
			copy.transform.position = from.transform.position;
			foreach (var c in from.components.Skip (1)) {
				var clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is Behaviour b)
					b.awoken = b.started = false;
				copy.components.Add (clone);
			}
			copy.activeSelf = from.activeSelf;
			return copy;
		}

		/// <summary>
		/// Destroy here acts at once and takes only a GameObject; Unity destroys after the current
		/// Update loop and can also destroy a component.
		/// </summary>
		public static void Destroy (Object obj)
		{
			var go = (GameObject)obj;
			go.SetActive (false);
			go.destroyed = true;
			go.components.ForEach (c => c.destroyed = true);
			Engine.objects.Remove (go);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public AudioSource audio => GetComponent<AudioSource> ();

		/// <summary>
		/// Any tag string compares here; Unity throws for a tag that is not defined.
		/// </summary>
		public bool CompareTag (string t) => tag == t;

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public static GameObject Find (string name) => Engine.objects.Find (o => o.name == name && o.activeInHierarchy);

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Toggle (value ? "OnEnable" : "OnDisable");
		}

		void Toggle (string message)
		{
			foreach (var b in components.OfType<MonoBehaviour> ().ToArray ())
				if (b.awoken && b.enabled)
					b.Call (message, null);
			foreach (var child in transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					child.gameObject.Toggle (message);
		}

		/// <summary>Calls the method on each behaviour that has it; Unity logs a line when none has.</summary>
		public void SendMessage (string method, object value = null)
		{
			if (!Send (method, value))
				Debug.Log ("SendMessage " + method + " has no receiver!");
		}

		internal bool Send (string method, object value)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour> ().ToArray ())
				received |= b.Call (method, value);
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Animation animation => GetComponent<Animation> ();
		public AudioSource audio => GetComponent<AudioSource> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public Collider collider => GetComponent<Collider> ();

		public bool CompareTag (string t) => gameObject.tag == t;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
		bool on = true;

		public bool enabled {
			get => on;
			set {
				if (on != value && awoken && gameObject.activeInHierarchy && this is MonoBehaviour m)
					m.Call (value ? "OnEnable" : "OnDisable", null);
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the method, public or not, if this behaviour has it; Unity logs what a script throws and goes on.</summary>
		internal bool Call (string method, object value)
		{
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try {
				if (m.Invoke (this, m.GetParameters ().Length > 0 ? new[] { value } : null) is IEnumerator e)
					StartCoroutine (e);
			} catch (TargetInvocationException x) {
				Debug.Log (x.InnerException);
			}
			return true;
		}

		public void StartCoroutine (IEnumerator routine) => Engine.Resume (new Engine.Routine { owner = this, body = routine });

		public void StartCoroutine (string method) => Call (method, null);
	}

	public class Transform : Component
	{
		Transform up;
		Vector3 local;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 forward = new Vector3 (0, 0, 1);

		/// <summary>
		/// Positions here are plain offsets with no rotation or scale; in Unity a child also turns
		/// and scales with its parent.
		/// </summary>
		public Vector3 position {
			get => up == null ? local : up.position + local;
			set => local = up == null ? value : value - up.position;
		}

		public Transform parent {
			get => up;
			set {
				var p = position;
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
				position = p;
			}
		}

		public void LookAt (Transform target) => LookAt (target.position);

		public void LookAt (Vector3 point)
		{
			var d = (point - position).normalized;
			if (d.x != 0 || d.y != 0 || d.z != 0)
				forward = d;
		}

		public void Translate (float x, float y, float z)
		{
			position = position + new Vector3 (forward.z, 0, -forward.x).normalized * x + new Vector3 (0, y, 0) + forward * z;
		}

		public Transform FindChild (string name) => children.Find (c => c.gameObject.name == name);
	}
}
