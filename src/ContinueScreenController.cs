/*
 * Shows the saved game's furthest chapter, level, chapter name and score. It offers to continue,
 * to start a new game through a confirmation dialog, or to return to the main menu. A maxLevel of
 * 0 is handled apart from other values, both in the display and when continuing.
 */
using System.Globalization;
using UnityEngine;

public class ContinueScreenController : MonoBehaviour
{
	public UILabel score;
    public UILabel maxChapterLevel;    
    public UILabel chapterName;   
    public GameObject m_NewGameDlgPanel;
    
    void OnEnable()
    {

	    // With maxLevel 0 and maxChapter 2 it shows chapter 3 level 1. With maxLevel 4 and
	    // maxChapter 2 it shows chapter 2 level 4.
	    int chapter = MainGameController.Instance.maxLevel == 0 ? MainGameController.Instance.maxChapter + 1 : MainGameController.Instance.maxChapter;
        int level = MainGameController.Instance.maxLevel == 0 ? 1 : MainGameController.Instance.maxLevel;

        maxChapterLevel.text = Texts.Chapter + " " + chapter + "     " + Texts.Level + " " + level;
        
        // Invariant culture keeps the output the same on any device locale.
        score.text = MainGameController.Instance.score.ToString("0"+Texts.NumericalDivider+"0", CultureInfo.InvariantCulture);
        chapterName.text = MainGameController.Instance.GetChapterName(chapter);
    }


	void Update ()
	{
	}

	public void ContinueSavedGame()
	{
        if (MainGameController.Instance.maxLevel == 0)
        {
            MainGameController.Instance.LoadComicsScreen();
        }
        else
        {
            MainGameController.Instance.LoadMap();
        }
	}

    public void BeginNewGame()
    {     
        // The profile is reset before UpdateData, and both run before the comics screen loads,
        // which reads currentChapter on enable.
        new UserProfiles().PlayerBeginsNewGameData(MainGameController.Instance.playerName, MainGameController.Instance.playWithTime);
        MainGameController.Instance.UpdateData();
        MainGameController.Instance.LoadComicsScreen();
    }

	public void ReturnToMainMenu()
	{
        MainGameController.Instance.LoadMainMenu();
	}

    public void ActivatePanel(GameObject panel, bool show)
    {
        // Each call creates a new helper GameObject to run the activation.
        var p = new GameObject("PanelActivation").AddComponent<PanelActivation>();
        p.ActivatePanel(panel, show);
    }    

    public void OpenBeginNewGameDlg()
    {        
        ActivatePanel(m_NewGameDlgPanel, true);
    }

    public void CloseDlg(GameObject g)
    {
		// Closes the parent of the passed object, so buttons pass a direct child of their dialog.
		ActivatePanel(g.transform.parent.gameObject, false);
    }

    private void OnDisable()
    {
        NGUITools.SetActive(m_NewGameDlgPanel, false);
    }
}
