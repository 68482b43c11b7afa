/*
 * Help screen whose only action returns to the main menu.
 */
using UnityEngine;

public class HelpController : MonoBehaviour
{
   


	public void LoadMainMenu()
	{
        MainGameController.Instance.LoadMainMenu();
	}
}
