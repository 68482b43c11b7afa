/*
 * Swaps the label's font to hoverFont while hovered and back to normalFont otherwise.
 */
using UnityEngine;

public class ImageButtonHover : MonoBehaviour {

	public UILabel label;
	public UIFont	normalFont;
	public UIFont	hoverFont;
	
	void	OnEnable()
	{
		label.font = normalFont;
	}
	
	void OnHover (bool isOver)
	{
		if(!isOver)
		{
			label.font = normalFont;
			
		}
		else
		{
			label.font = hoverFont;
		}
	}
}
