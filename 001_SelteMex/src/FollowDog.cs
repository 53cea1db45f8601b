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
			// Step is 0.1 per frame, not scaled by deltaTime.
			_transform.Translate (0, 0, 0.1f);
		} else {
			animator.SetFloat ("speed", 0);			
		}

	}


}
