using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game screen's level; only the trophy room's part of it is here.
/// </summary>
public class LevelController : MonoBehaviour
{
	/// <summary>
	/// Codes of the trophies earned and not yet shown, 0 FiveTimesTothem to 10 Left10s.
	/// </summary>
	public List<int> TrophyRoomStack = new List<int>();

	public void ContinueAfterTrophyScene()
	{
		TrophyRoomStack.Clear();
	}
}
