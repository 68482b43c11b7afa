using UnityEngine;

/// <summary>
/// One row of the choose player dialog; a selected row shows its background.
/// </summary>
public class PlayerListItem : MonoBehaviour
{
	public UILabel playersNameLabel;
	public GameObject background;
	public bool isSelected;

	void OnClick()
	{
		ActivateBackGround();
	}

	/// <summary>
	/// Selects this row and unselects its sibling rows.
	/// </summary>
	public void ActivateBackGround()
	{
		foreach (Transform row in transform.parent)
		{
			PlayerListItem item = row.GetComponent<PlayerListItem>();
			if (item != null)
			{
				item.isSelected = item == this;
				item.background.SetActive(item.isSelected);
			}
		}
	}
}
