// Stand-in for the Unity engine (not Unity's code): vectors, colliders, animation and sound, with only
// the members that the project's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);

		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;

		/// <summary>
		/// Every collider but a box is a fixed, unrotated 1×2×1 box here; Unity uses each
		/// collider's own shape, size and rotation.
		/// </summary>
		internal virtual Vector3 extent => new Vector3 (1, 2, 1);

		internal bool Overlaps (Collider other)
		{
			Vector3 d = transform.position - other.transform.position, s = (extent + other.extent) * 0.5f;
			return Math.Abs (d.x) < s.x && Math.Abs (d.y) < s.y && Math.Abs (d.z) < s.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		internal override Vector3 extent => size;
	}

	public class CharacterController : Collider
	{
		public Vector3 velocity;
	}

	/// <summary>
	/// No gravity or forces act here, since Frame only adds velocity times deltaTime; Unity's
	/// Rigidbody falls under gravity by default.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public enum WrapMode { Once, Loop }

	public class AnimationClip
	{
		public float length = 1;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1, time;
		public float length => clip.length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		internal AnimationState playing;
		public AnimationClip clip;
		public WrapMode wrapMode;

		public AnimationState this [string name] => states [name];

		public void AddClip (AnimationClip clip, string name) => states [name] = new AnimationState { name = name, clip = clip };

		public void Play ()
		{
			foreach (var s in states.Values)
				if (s.clip == clip)
					playing = s;
		}

		public void Play (string name) => playing = states [name];

		public bool IsPlaying (string name) => playing?.name == name;

		internal void Advance ()
		{
			if (playing == null)
				return;
			playing.time += Time.deltaTime * playing.speed;
			if (wrapMode == WrapMode.Loop)
				playing.time %= playing.length;
			else if (playing.speed < 0 ? playing.time <= 0 : playing.time >= playing.length) {
				playing.time = Math.Clamp (playing.time, 0, playing.length);
				playing = null;
			}
		}
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public void SetFloat (string name, float value) => values [name] = value;
		public void SetBool (string name, bool value) => values [name] = value;
		public float GetFloat (string name) => values.TryGetValue (name, out var v) ? (float)v : 0;
		public bool GetBool (string name) => values.TryGetValue (name, out var v) && (bool)v;
	}

	public class AudioClip
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true once set here; in Unity it turns false when the clip ends.
		/// </summary>
		public void Play () => isPlaying = true;
	}
}
