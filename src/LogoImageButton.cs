using UnityEngine;

/// <summary>
/// The logo button: hover shows the hover image and hides the normal one; either may be missing.
/// </summary>
public class LogoImageButton : MonoBehaviour
{
	public UITexture normal;
	public UITexture hover;

	void OnHover(bool isOver)
	{
		if (normal != null)
			normal.gameObject.SetActive(!isOver);
		if (hover != null)
			hover.gameObject.SetActive(isOver);
	}
}
