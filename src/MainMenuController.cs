/*
 * Drives the main menu. On Awake it loads two logo images from an fsdata folder beside the data
 * folder into a logo button. On each enable it reloads user profiles, asks for a name when there
 * are none, greets the active player and applies the cursor setting. Menu buttons open dialogs
 * through ActivatePanel, which hands the showing or hiding to a new PanelActivation object and
 * toggles the background particles for modal panels. StartAdventure and StartRelaxation copy the
 * active player's progress for that mode (a_ or r_ fields) into MainGameController, then
 * LoadGameModeMenu goes to the comics or continue screen.
 */
using System.Linq;
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class MainMenuController : MonoBehaviour
{
	public GameObject m_ExitDialog;                     // Exit dialog.
	public GameObject m_SettingsMenu;                   // Settings menu.
	public GameObject m_ScoreMenu;                      // Highscore menu.
	public GameObject m_PlayerChooseMenu;               // Choose player menu.
	public GameObject m_CreatorsMenu;                   // Creators menu.
	public GameObject m_NoActivePlayer;                 // No active player creating form
	public GameObject m_CommentPanel;                   // Comment root gameobject                     
	public UILabel m_HelloPlayerLabel;                  // Saying Player name "Hello" message
	public GameObject inputErrorPanel;
	public UILabel inputErrorLabel;

	public LogoImageButton logoButtonParent;

	public GameObject particles;

	private UserProfiles m_UserProfile;                 // Focuse on current User profile
	private SettingsData sData;                         // Inside User profile holds user settings
	private PlayerData activePlayer;                    // For fast access to active player att

	public string m_CurrentPlayerName = null;           // If it is changed we show "hello" with new name

	public GameObject NoPlayerPanel;
	public UIInput NoPlayerInput;

	public Texture2D m_CursorTexture;

	void Awake()
	{
		// The two loads run as separate coroutines. The image matching "logo_NA" becomes the
		// button's normal state, and the other becomes its hover state.
		StartCoroutine(GetImage("logo_NA"));
		StartCoroutine(GetImage("logo_A"));
	}

	IEnumerator GetImage(string fileName)
	{
		HashSet<string> extensions = new HashSet<string> { ".jpg", ".png" };
		// Only the top level of fsdata is searched, and extensions match case-insensitively, so
		// "logo_A.PNG" is included. Directory.GetFiles throws if the folder does not exist.
		string[] files = Directory.GetFiles(Path.GetDirectoryName(Application.dataPath) + "/fsdata", "*.*", SearchOption.TopDirectoryOnly)
							  .Where(f => extensions.Contains(new FileInfo(f).Extension, System.StringComparer.OrdinalIgnoreCase))
							  .ToArray();

		foreach (string file in files)
		{
			// This is a substring test on the full path. Only the first match in the returned
			// order is used, because of the break below.
			if (file.Contains(fileName))
			{
				string url = "file://" + file;
				url = url.Replace('\\', '/');
				WWW www = new WWW(url);
				yield return www;

				UITexture ut = NGUITools.AddWidget<UITexture>(logoButtonParent.gameObject);
				ut.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				ut.material.mainTexture = www.texture;
				ut.MakePixelPerfect();
				// The high depth draws the logo above lower-depth widgets.
				ut.depth = 999;

				if (fileName == "logo_NA")
					logoButtonParent.normal = ut;
				else
				{
					logoButtonParent.hover = ut;
					// The hover image is created hidden, so only the normal image shows at first.
					logoButtonParent.hover.gameObject.SetActive(false);
				}

				break;
			}
		}
	}

	/// <summary>
	/// Returns just the first line of the file, or null when the file is empty. StreamReader throws
	/// if the file is missing.
	/// </summary>
	private string Load(string fileName)
	{
		using (StreamReader sr = new StreamReader(fileName, Encoding.Default))
		{
			return sr.ReadLine();
		}
	}

	void OnLogoClick()
	{
		// The first line of website.url is passed to the shell, which opens it with its default
		// handler. An empty file does nothing.
		string path = Load(Path.GetDirectoryName(Application.dataPath) + "/website.url");

		if (path != null)
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path) { UseShellExecute = true });
	}

	void OnDisable()
	{
		NGUITools.SetActive(m_CommentPanel, false);
	}

	void OnEnable()
	{
		// A new UserProfiles object is built on every enable, and the rest of the menu reads from
		// it.
		m_UserProfile = new UserProfiles();

		// With no profiles, the name-entry panel is shown with its input focused, and the
		// particles are turned off.
		if (m_UserProfile.IsEmpty())
		{
			NGUITools.SetActive(NoPlayerPanel, true);
			NoPlayerInput.selected = true;

			Cursor.SetCursor(m_CursorTexture, Vector2.zero, CursorMode.Auto);

			particles.SetActive(false);
		}

		activePlayer = UserProfiles.GetActivePlayerData();

		if (activePlayer == null)
		{
			m_HelloPlayerLabel.text = Texts.ThereIsNoActivePlayer;
		}
		else
		{
			m_HelloPlayerLabel.text = Texts.HelloPlayer + " " + activePlayer.name;
			m_CurrentPlayerName = activePlayer.name;

			sData = m_UserProfile.GetSettingsData();
			// When NiceCursor is off, the cursor reverts to the system default. Otherwise whatever
			// custom cursor was set earlier stays.
			if (!sData.NiceCursor)
			{
				Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
			}
		}

		MainGameController.Instance.soundController.SwitchMusicClip(EMusicClip.MainMenu);
	}

	public void PressOkEnterName()
	{
		// A name is accepted only when it is non-empty and differs from the placeholder text. The
		// else branch is the exact opposite, so every rejected input shows the error panel.
		if (NoPlayerInput.text.Length > 0 && NoPlayerInput.text != Texts.EnterName)
		{
			ActivatePanel(NoPlayerPanel, false);
			m_UserProfile.AddNewUser(NoPlayerInput.text);

			// Pushes the new user's settings into MainGameController, so later screens see them.
			MainGameController.Instance.sData = m_UserProfile.GetSettingsData();

			UpdateHelloLable();
		}
		else if (NoPlayerInput.text.Length == 0 || NoPlayerInput.text == Texts.EnterName)
		{
			ActivatePanel(inputErrorPanel, true);
			inputErrorLabel.text = Texts.IncorectName;
		}
	}

	/// <summary>
	/// The label is rewritten only when the active player's name differs from m_CurrentPlayerName.
	/// For example, after adding "Ann" while "Bob" was greeted, it changes to "Ann".
	/// </summary>
	public void UpdateHelloLable()
	{
		activePlayer = UserProfiles.GetActivePlayerData();

		if (activePlayer == null)
		{
			m_HelloPlayerLabel.text = Texts.ThereIsNoActivePlayer;
		}
		else if (m_CurrentPlayerName != activePlayer.name)
		{
			m_CurrentPlayerName = activePlayer.name;
			m_HelloPlayerLabel.text = Texts.HelloPlayer + " " + activePlayer.name;
		}
	}


	public void OpenExitDlg()
	{
		ActivatePanel(m_ExitDialog, true);
	}

	public void OpenScore()
	{
		// Score data is fetched before the panel is shown, so the dialog opens already filled.
		m_ScoreMenu.GetComponent<HightScoresDlg>().GetPlayersScoreData();
		ActivatePanel(m_ScoreMenu, true);
	}

	public void OpenSettings()
	{
		ActivatePanel(m_SettingsMenu, true);
	}

	public void OpenTrophy()
	{
		MainGameController.Instance.LoadTrophyRoom();
	}
	public void OpenHelp()
	{
		MainGameController.Instance.LoadHelpScreen();
	}

	public void OpenPlayersList()
	{
		ActivatePanel(m_PlayerChooseMenu, true);
	}

	public void OpenCreators()
	{
		ActivatePanel(m_CreatorsMenu, true);
	}
	public void CloseDlg(GameObject g)
	{
		// Expects a child of the dialog, such as its close button, and hides that child's parent.
		ActivatePanel(g.transform.parent.gameObject, false);
	}

	public void LoadMenu()
	{

	}

	public void LoadMap()
	{

	}

	public void StartAdventure()
	{
		// The check uses the activePlayer cached in OnEnable or UpdateHelloLable. The player data
		// is then read again, so the newest saved progress is used.
		if (activePlayer != null && activePlayer.name != null)
		{
			HightScoresDlg.currentList = Texts.Adventure;

			activePlayer = UserProfiles.GetActivePlayerData();
			MainGameController.Instance.playerName = activePlayer.name;
			MainGameController.Instance.maxLevel = activePlayer.a_maxLevel;
			MainGameController.Instance.maxChapter = activePlayer.a_maxChapter;
			MainGameController.Instance.currentLevel = activePlayer.a_currentLevel;
			MainGameController.Instance.currentChapter = activePlayer.a_currentChapter;
			MainGameController.Instance.score = activePlayer.a_Score;
			// Adventure is timed, and StartRelaxation sets this to false.
			MainGameController.Instance.playWithTime = true;

			MainGameController.Instance.bonuses = m_UserProfile.GetBonusesData();
			MainGameController.Instance.player = activePlayer;

			MainGameController.Instance.tutorialData = UserProfiles.GetTutorialsData();

			LoadGameModeMenu(MainGameController.Instance.maxLevel, MainGameController.Instance.maxChapter);
		}
		else
			ActivatePanel(m_NoActivePlayer, true);
	}

	public void StartRelaxation()
	{
		if (activePlayer != null && activePlayer.name != null)
		{
			HightScoresDlg.currentList = Texts.Relaxetion;

			activePlayer = UserProfiles.GetActivePlayerData();

			MainGameController.Instance.playerName = activePlayer.name;
			MainGameController.Instance.maxLevel = activePlayer.r_maxLevel;
			MainGameController.Instance.maxChapter = activePlayer.r_maxChapter;
			MainGameController.Instance.currentLevel = activePlayer.r_currentLevel;
			MainGameController.Instance.currentChapter = activePlayer.r_currentChapter;
			MainGameController.Instance.score = activePlayer.r_Score;
			MainGameController.Instance.playWithTime = false;

			MainGameController.Instance.bonuses = m_UserProfile.GetBonusesData();
			MainGameController.Instance.player = activePlayer;

			MainGameController.Instance.tutorialData = UserProfiles.GetTutorialsData();

			LoadGameModeMenu(MainGameController.Instance.maxLevel, MainGameController.Instance.maxChapter);
		}
		else
			ActivatePanel(m_NoActivePlayer, true);
	}

	public void LoadGameModeMenu(int maxLevel, int maxChapter)
	{
		// Both values at zero means no progress in this mode, so the comics screen plays. Any
		// nonzero value, such as maxLevel 3 with maxChapter 0, goes to the continue menu.
		if (maxLevel == 0 && maxChapter == 0)
		{
			MainGameController.Instance.LoadComicsScreen();
		}
		else
		{
			MainGameController.Instance.LoadContinueMenu();
		}

		// update mouse cursor
		sData = m_UserProfile.GetSettingsData();
		if (!sData.NiceCursor)
		{
			Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
		}
	}

	public void ActivatePanel(GameObject panel, bool show)
	{
		// Every call creates a new GameObject named PanelActivation, which carries out the actual
		// show or hide.
		GameObject helper = new GameObject("PanelActivation");
		helper.AddComponent<PanelActivation>().ActivatePanel(panel, show);

		// Showing any of these seven panels hides the particles, and hiding any of them turns the
		// particles back on. Other panels, such as inputErrorPanel, leave the particles as they
		// are.
		if
		(
			panel == m_ExitDialog ||
			panel == m_SettingsMenu ||
			panel == m_CreatorsMenu ||
			panel == m_ScoreMenu ||
			panel == m_PlayerChooseMenu ||
			panel == m_NoActivePlayer ||
			panel == NoPlayerPanel
		)
		{
			if (show)
			{
				particles.SetActive(false);
			}
			else
			{
				particles.SetActive(true);
			}
		}
	}

	public void Quit()
	{
		MainGameController.Instance.Quit();
	}
}
