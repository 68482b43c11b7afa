using UnityEngine;

/// <summary>
/// Shows the trophy's name and story while the pointer is over it, the defaults once it leaves.
/// </summary>
public class TrophyHover : MonoBehaviour
{
	public enum TrophyType
	{
		FiveTimesTothem,
		Points250k,
		Points500k,
		Points1kk,
		FinishedGame,
		ThreeTimesOneColor,
		FiveTimesOneColor,
		Combo10PerMove,
		Combo15PerMove,
		AllGadgetsActive,
		Left10s,
	}

	public TrophyType trophyType;
	public TrophyController trophyController;

	void OnHover(bool isOver)
	{
		if (isOver)
			trophyController.ShowDescription(trophyType);
		else
			trophyController.ShowDefaultDescription();
	}
}
