/*
 * Fills the image by 0.005 per frame while active; when it reaches the clamped maximum of 1, about
 * 200 frames later, it hides the button, completes the level and deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;
public class DefuseScript : MonoBehaviour
{
		public GameObject defuseButton;
		public Image _image;
		public UIController uiController;
		

		void Start ()
		{
	
		}

		void Update()
		{
				if(gameObject.activeInHierarchy == true)
				{
						_image.fillAmount += 0.005f;
				}
						if(_image.fillAmount == 1)
						{
								defuseButton.SetActive(false);
								uiController.LevelComplete();
								gameObject.SetActive(false);
				
						}
				
		}


}
