using UnityEngine;

public class HelpController : MonoBehaviour
{
	public HelpController ()
	{
	}

   


	/// <summary>
	/// Target for the help screen's back button.
	/// </summary>
	public void LoadMainMenu()
	{
        MainGameController.Instance.LoadMainMenu();
	}
}
