using UnityEngine;

/// <summary>
/// Level buttons: level 1 is always open, a later one once it is unlocked; an open level is loaded
/// through the main menu.
/// </summary>
public class Swipe1 : MonoBehaviour
{
	public static int levelno = 1;
	public MainMenuController mainMenu;

	public void SelectLevel (int level)
	{
		if (level == 1 || level <= mainMenu.maxLevelsUnlocked) {
			levelno = level;
			mainMenu.LoadLevel ();
		}
	}
}
