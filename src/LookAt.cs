using UnityEngine;

/// <summary>
/// Turns this object toward target[0] once it is set.
/// </summary>
public class LookAt : MonoBehaviour
{
	public GameObject[] target = new GameObject[1];

	void Update ()
	{
		if (target [0])
			transform.LookAt (target [0].transform);
	}
}
