/*
 * Lets Enter or keypad Enter trigger this object's OnClick while the object is active and neither
 * panel is showing; a null panel counts as hidden.
 */
using UnityEngine;

public class EnterSend : MonoBehaviour {

	public GameObject inputPanel;
	public GameObject inputErrorPanel;

	// Update is called once per frame
	void Update () 
	{
		if(gameObject.activeSelf) 
	  	  	if(inputErrorPanel == null || !inputErrorPanel.activeSelf) 
	      	  	if(inputPanel == null || !inputPanel.activeSelf) 
	        	  	if(Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return)) 
	            	  	    gameObject.SendMessage("OnClick",SendMessageOptions.RequireReceiver); 
	}
}
