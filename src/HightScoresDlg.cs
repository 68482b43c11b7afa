using System.Linq;
using UnityEngine;

/// <summary>
/// High score dialog: the players and their scores of the mode that currentList names.
/// </summary>
public class HightScoresDlg : MonoBehaviour
{
	/// <summary>
	/// Set by the main menu to the text of the chosen mode, Texts.Adventure or Texts.Relaxetion.
	/// </summary>
	public static string currentList;

	public UILabel scoreLabel;

	/// <summary>
	/// Relaxation lists r_Score, any other mode a_Score, highest first.
	/// </summary>
	public void GetPlayersScoreData()
	{
		bool relaxation = currentList == Texts.Relaxetion;
		scoreLabel.text = string.Join("\n", UserProfiles.GetPlayersData()
			.Select(p => new { p.name, score = relaxation ? p.r_Score : p.a_Score })
			.OrderByDescending(p => p.score)
			.Select(p => p.name + " " + p.score));
	}
}
