/*
 * Gives keyboard focus to this object's UIInput, but only while the object is active.
 */
using UnityEngine;

public class InputSelected : MonoBehaviour 
{
	public void ActivateInput()
	{
		if(gameObject.activeSelf)
			GetComponent<UIInput>().selected = true;
		
	}
}
