using UnityEngine;

/// <summary>
/// Show menu when the level is lost
/// </summary>
public class YouLoseController : MonoBehaviour {
    /// <summary>
    /// go to mainMenu scene
    /// </summary>
    public void LoadMainMenu()
    {
        // Leaves the lost level and returns to the main menu.
        MainGameController.Instance.LoadMainMenu();
    }

    /// <summary>
    /// load map scene
    /// </summary>
    public void LoadMap()
    {
        // Leaves the lost level and opens the map.
        MainGameController.Instance.LoadMap();
    }
}
