/*
 * Animates a shine that sweeps across the board: an active cell scrolls its texture offset down
 * from 1, and at 0.75 it activates the layer-3 cell to its right with an offset 0.25 higher, so
 * the wave moves one cell per quarter-cycle. Setting isActive masks the shine with the texture of
 * the layer-0 jewel in the same cell.
 */
using UnityEngine;

public class Blick : MonoBehaviour {

	public bool IsActive = false;
	public float scrollSpeed = 0.5F;
	private Board board;
	public float offset = 1F;
	private bool passedOn;
	// Use this for initialization
	void Start () {
		// Cells with no item in layer 2 start fully transparent.
		if(Board.boardItemsMapPosition[2, Mathf.RoundToInt(transform.localPosition.x), Mathf.RoundToInt(transform.localPosition.y)] == null)
			renderer.material.color = new Color(0F, 0F, 0F, 0F);
	}
	
	// Update is called once per frame
	void Update () {
		if(IsActive)
		{
			offset -= Time.deltaTime * scrollSpeed;
			renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
			// passedOn limits the hand-off to once per sweep; for example, at speed 0.5 the offset
			// goes from 1 to 0.75 after 0.5 seconds.
			if(offset<= 0.75 && !passedOn)
			{
				int x = Mathf.RoundToInt(transform.localPosition.x + 1);
				int y = Mathf.RoundToInt(transform.localPosition.y);


				if(board == null)
					board = GameObject.FindGameObjectWithTag("Match3Board").GetComponent<Board>();

				if(board.boardSizeX > x)
			    {
					Blick blick = Board.boardItemsMapPosition[3, x, y].GetComponent<Blick>();
				    blick.offset = offset + 0.25F;
					blick.isActive = true;

					if(x == 1 && y - 1 >= 0)
					{
						 blick = Board.boardItemsMapPosition[3, x - 1, y - 1].GetComponent<Blick>();
						 blick.offset = offset + 0.25F;
						 blick.isActive = true;
					}
				}
				passedOn = true;
			}

			// Resetting the offset and passedOn lets this cell take part in the next sweep.
			if(offset <= 0)
			{
				IsActive = false;
				passedOn = false;
				offset = 1F;
			}
				

		}
				
	}
	public bool isActive
	{
		get {return IsActive;}
		set 
		{ 
			GameObject go = Board.boardItemsMapPosition[0,Mathf.RoundToInt(transform.localPosition.x),Mathf.RoundToInt(transform.localPosition.y)];

			Jewel j = null;
			if(go != null && go.GetComponent<Jewel>() != null)
				j = go.GetComponent<Jewel>();

			if(j != null)
			{
				renderer.material.SetTexture("_AlphaTex",j.jTexture.sprite.texture);
				renderer.material.color = new Color(0F,0F,0F,0.5F);
			}
			else
			{
				renderer.material.color = new Color(0F,0F,0F,0F);
			}
			IsActive = value;
		}
	}
}
