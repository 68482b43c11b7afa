using UnityEngine;

/// <summary>
/// The match-three board; its children are the items, placed by local x, y and layer = local z.
/// </summary>
public class Board : MonoBehaviour
{
	const int m_Layers = 4;

	public int boardSizeX;
	public int boardSizeY;

	public static GameObject[,,] boardItemsMapPosition;

	void Awake()
	{
		boardItemsMapPosition = new GameObject[m_Layers, boardSizeX, boardSizeY];
		foreach (Transform item in transform)
		{
			Vector3 p = item.localPosition;
			boardItemsMapPosition[Mathf.RoundToInt(p.z), Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.y)] = item.gameObject;
		}
	}
}
