// Stand-ins for outside assets (not their code): Control Freak's joystick, the camera follow script and
// the Unity Ads component that the UI asks for a video.
using UnityEngine;

public class TouchController : MonoBehaviour
{
}

public class SU_CameraFollow : MonoBehaviour
{
	public Transform target;

	void Update ()
	{
		transform.position = target.position;
	}
}

public class UnityAds : MonoBehaviour
{
	void ShowUnityVideo ()
	{
		Debug.Log ("UnityAds ShowUnityVideo");
	}
}
