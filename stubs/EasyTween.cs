// Stand-in for the EasyTween UI tween asset (not its code): the panel flips between closed, its first
// state, and open; opening shows its object, closing hides it.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
	bool open;

	public void OpenCloseObjectAnimation ()
	{
		open = !open;
		gameObject.SetActive (open);
		Debug.Log (gameObject.name + (open ? " opens" : " closes"));
	}
}
