using UnityEngine;

/// <summary>
/// Walks toward the dog whenever it is more than 15 units away, otherwise idles.
/// </summary>
public class FollowDog : MonoBehaviour
{
	Animator animator;
	public Transform dog;
	Transform _transform;
	
	
	void Start ()
	{		
		animator = GetComponent<Animator> ();
		_transform = GetComponent<Transform> ();
	}
	
	void Update ()
	{
		if (Vector3.Distance (_transform.position, dog.position) > 15) {
			animator.SetFloat ("speed", 0.3f);
			_transform.LookAt (dog.position);
			// 6 units a second of game time, so the follower stands still while time is stopped.
			_transform.Translate (0, 0, 6 * Time.deltaTime);
		} else {
			animator.SetFloat ("speed", 0);			
		}

	}


}
