using UnityEngine;

/// <summary>
/// Helper that the menus create on a new object to show or hide a panel; it removes its own object
/// once done.
/// </summary>
public class PanelActivation : MonoBehaviour
{
	public void ActivatePanel(GameObject panel, bool show)
	{
		NGUITools.SetActive(panel, show);
		Destroy(gameObject);
	}
}
