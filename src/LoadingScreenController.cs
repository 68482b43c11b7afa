/*
 * Shows the loading screen: it sets the screen resolution, sets a custom cursor and starts music,
 * then loads screen prefabs from Resources one at a time in a coroutine. Each prefab is
 * instantiated and stored on MainGameController. When the last one is stored, canStart turns true
 * and the label switches to an animated prompt. After that, any key press in Update goes through
 * StartGame to MainGameController.LoadMainMenu. TrophyCheck is a small pair of ints and is not
 * used in this file.
 */
using UnityEngine;
using System.Collections;

public class TrophyCheck
{
	public int trophy;
	public int value;
	/// <summary>
	/// When only a trophy is given, value defaults to 0.
	/// </summary>
	public TrophyCheck(int trophy, int value = 0)
	{
		this.trophy = trophy;
		this.value = value;
	}
}
public class LoadingScreenController : MonoBehaviour
{
	public Texture2D m_CursorTexture;

	public UISprite m_ProgressBar;                      // Progress bar for the loading screen.
	public UILabel startButtonLable;                    // Label for the loading screen.

	/// <summary>
	/// Stays false until LoadData has stored every prefab. Both Update and LoadMainMenu check it,
	/// so a key press or a StartGame call during loading does nothing.
	/// </summary>
	private bool canStart = false;
	void Start()
	{
		if (Screen.fullScreen)
		{
			// In fullscreen mode this takes the last entry of Screen.resolutions. Unity lists that
			// array from lowest to highest, so the largest supported mode is chosen.
			Screen.SetResolution(
				Screen.resolutions[Screen.resolutions.Length - 1].width,
				Screen.resolutions[Screen.resolutions.Length - 1].height,
				Screen.fullScreen);
		}
		else
		{
			// Windowed mode is always set to 800x600, whatever the monitor supports.
			Screen.SetResolution(800, 600, Screen.fullScreen);
		}

		// The label's Animator stays off while the loading text shows and is switched back on only
		// when the prompt appears at the end of LoadData.
		startButtonLable.GetComponent<Animator>().enabled = false;
		startButtonLable.text = Texts.Loading;

		// StartCoroutine returns at the first yield, so the cursor and music below are set before
		// any prefab has finished loading.
		StartCoroutine(LoadData());

		Cursor.SetCursor(m_CursorTexture, Vector2.zero, CursorMode.Auto);

		MainGameController.Instance.soundController.StartPlaying();

	}

	public void Update()
	{
		if (Input.anyKeyDown && canStart)
			StartGame();
	}

	/// <summary>
	/// A public entry that only delegates to LoadMainMenu. That method checks canStart again, so an
	/// early call from elsewhere is ignored.
	/// </summary>
	public void StartGame()
	{
		LoadMainMenu();
	}

	private void LoadMainMenu()
	{
		if (canStart)
		{
			MainGameController.Instance.LoadMainMenu();
		}
	}

	/// <summary>
	/// Loads each screen prefab in order, instantiates it and stores it on MainGameController, then
	/// allows starting. Eight prefabs are loaded and each adds progress / 8, so the bar is full when
	/// the last one is loaded.
	/// </summary>
	IEnumerator LoadData()
	{
		ResourceRequest request = Resources.LoadAsync(MainGameController.m_PathToScenesPrefs + MainGameController.m_MainMenuSceneName);
		// Yielding on the request waits for the asset, so progress is 1 here and each step adds
		// 1/8, 0.125 per screen.
		yield return request;
		m_ProgressBar.fillAmount += request.progress / 8;
		MainGameController.Instance.MainMenuScene = Instantiate(request.asset, Vector2.zero, Quaternion.identity) as GameObject;

		request = Resources.LoadAsync(MainGameController.m_PathToScenesPrefs + MainGameController.m_ContinueSceneName);
		yield return request;
		m_ProgressBar.fillAmount += request.progress / 8;
		MainGameController.Instance.ContinueScene = Instantiate(request.asset, Vector2.zero, Quaternion.identity) as GameObject;

		request = Resources.LoadAsync(MainGameController.m_PathToScenesPrefs + MainGameController.m_LoseSceneName);
		yield return request;
		m_ProgressBar.fillAmount += request.progress / 8;
		MainGameController.Instance.LoseScene = Instantiate(request.asset, Vector2.zero, Quaternion.identity) as GameObject;


		request = Resources.LoadAsync(MainGameController.m_PathToScenesPrefs + MainGameController.m_MapSceneName);
		yield return request;
		m_ProgressBar.fillAmount += request.progress / 8;
		MainGameController.Instance.MapScene = Instantiate(request.asset, Vector2.zero, Quaternion.identity) as GameObject;


		request = Resources.LoadAsync(MainGameController.m_PathToScenesPrefs + MainGameController.m_PlayGameSceneName);
		yield return request;
		m_ProgressBar.fillAmount += request.progress / 8;
		MainGameController.Instance.PlayGameScene = Instantiate(request.asset, Vector2.zero, Quaternion.identity) as GameObject;

		request = Resources.LoadAsync(MainGameController.m_PathToScenesPrefs + MainGameController.m_TrophySceneName);
		yield return request;
		m_ProgressBar.fillAmount += request.progress / 8;
		MainGameController.Instance.TrophyScene = Instantiate(request.asset, Vector2.zero, Quaternion.identity) as GameObject;

		request = Resources.LoadAsync(MainGameController.m_PathToScenesPrefs + MainGameController.m_ComicsSceneName);
		yield return request;
		m_ProgressBar.fillAmount += request.progress / 8;
		MainGameController.Instance.ComicsScene = Instantiate(request.asset, Vector2.zero, Quaternion.identity) as GameObject;

		request = Resources.LoadAsync(MainGameController.m_PathToScenesPrefs + MainGameController.m_HelpSceneName);
		yield return request;
		m_ProgressBar.fillAmount += request.progress / 8;
		MainGameController.Instance.HelpScene = Instantiate(request.asset, Vector2.zero, Quaternion.identity) as GameObject;

		canStart = true;
		startButtonLable.text = Texts.PressAnyKeyToContinue;
		startButtonLable.GetComponent<Animator>().enabled = true;

		// Records this object's parent as MainGameController's current scene. This happens only
		// after all screens exist and the prompt is showing.
		MainGameController.Instance.currentScene = gameObject.transform.parent.gameObject;

	}
}
