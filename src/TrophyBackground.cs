using UnityEngine;

/// <summary>
/// The background of a trophy just earned; it waits aside until moved onto its trophy.
/// </summary>
public class TrophyBackground : MonoBehaviour
{
	public void MoveToTrophyPosition()
	{
		transform.localPosition = Vector3.zero;
	}
}
