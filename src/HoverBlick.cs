/*
 * Plays a one-shot sweep over a jewel. Setting isActive puts the parent Jewel's sprite texture
 * into _AlphaTex, or clears the colour when the parent has no Jewel. Update then scrolls the main
 * texture from offset 1 down to 0.
 */
using UnityEngine;

public class HoverBlick : MonoBehaviour 
{
	private bool IsActive;
	private Board board;
	
	public float scrollSpeed = 0.5f;
	public float offset = 1;

	public bool isActive
	{
		get 
		{
			return IsActive;
		}
		
		set
		{
			GameObject go = transform.parent.gameObject;
			
			Jewel jewel = go.GetComponent<Jewel>();
			if(jewel!= null)
			{
				renderer.material.SetTexture("_AlphaTex",jewel.jTexture.sprite.texture);
			}
			else
			{
				renderer.material.color = new Color(0,0,0,0);
			}
			
			IsActive = value;
		}
	}
	
	void Update () 
	{
		if(IsActive)
		{
    		offset -= Time.deltaTime * scrollSpeed;
    		
    		renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset, 0));
			// At the default speed of 0.5, the offset goes from 1 to 0 in about two seconds, then
			// stops and resets for the next run.
			if(offset <= 0)
			{
				IsActive = false;
				offset = 1;
			}
		}

	}
}
