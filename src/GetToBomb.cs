using UnityEngine;

public class GetToBomb : MonoBehaviour {

	public GameObject UI_inGame;
	public GameObject UI_defuseButton;
	Animator animator;
	public Transform bomb;
	Transform _transform;
	public float distance;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		_transform = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(_transform.position, bomb.position) > distance ){
			_transform.LookAt(bomb.position);
			// LookAt first, so this local step of 4.2 units a second of game time heads at the bomb.
			_transform.Translate(0, 0, 4.2f * Time.deltaTime);

		}
		else{
			UI_inGame.SetActive(false);
			UI_defuseButton.SetActive(true);
			animation.clip = animation["plant"].clip;
			animation.wrapMode = WrapMode.Loop;
			animation.Play();

		}
	}
}
