/*
 * Keeps game-wide state: the active player's progress, settings, bonuses and which scene object is
 * shown. Scenes are GameObjects within one Unity scene that are switched on and off. LoadLevel
 * fades the screen to black with a full-screen GL quad, swaps currentScene, then fades back in.
 * m_Fading blocks a new switch until the running fade ends. UpdateData copies progress from the
 * stored PlayerData, choosing the a_ or r_ fields by playWithTime. Update watches typed letters
 * for a sequence that toggles the static cheat flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainGameController : MonoBehaviour
{
	public UIButton LoadLevelButton;
	public string playerName;
	public const string m_PathToScenesPrefs = "Prefabs/Scenes/";
	public const string m_MainMenuSceneName = "MainMenuScene";
	public const string m_ContinueSceneName = "ContinueScene";
	public const string m_LoseSceneName = "LoseScene";
	public const string m_MapSceneName = "MapScene";
	public const string m_PlayGameSceneName = "PlayGameScene";
	public const string m_TrophySceneName = "TrophyScene";
	public const string m_ComicsSceneName = "ComicsScene";
    public const string m_HelpSceneName = "HelpScene";
	const string m_Quit = "Quit";
	
	public int maxLevel;
	public int maxChapter;
	public int currentLevel;
	public int currentChapter;
	public int score;
	public bool playWithTime = false;
	public	SoundController	soundController;

    public SettingsData sData;
    /// <summary>
    /// Written to storage by SetData together with the player's mode.
    /// </summary>
    public BonusesData bonuses { get; set; }
    
    UserProfiles            m_UserProfile;
    Texture2D               m_CursorTexture;
    Material                m_Material;
    int                     m_LevelIndex;
    string                  m_LevelName = string.Empty;
    /// <summary>
    /// Set true in StartFade and cleared at the end of either fade coroutine; LoadLevel checks it
    /// through Fading.
    /// </summary>
    bool                    m_Fading;
	public PlayerData 		player;
	public TutorialsData	tutorialData;
	public static bool 		cheat;
	/// <summary>
	/// Buffer of single typed characters; it is cleared after each toggle.
	/// </summary>
	public List<string>		cheatsActivationArray =  new List<string>();

    /// <summary>
    /// The scene object currently shown. Fade deactivates it, so it must reference a scene before
    /// the first switch.
    /// </summary>
    public GameObject       currentScene;

	public GameObject       MainMenuScene;
	public GameObject       ContinueScene;
	public GameObject       LoseScene;
	public GameObject       MapScene;
	public GameObject       PlayGameScene;
	public GameObject       TrophyScene;
	public GameObject       ComicsScene;
    public GameObject       HelpScene;
    public GameObject       LoadingScene;
    
	
    private static MainGameController m_Instance = null;
    public static MainGameController  Instance 
    {
        get
        {
			// If Instance is read before any controller has run Awake, a new GameObject is created
			// for it, and that object has none of the scene references assigned.
			if ( m_Instance == null )
			{
				return m_Instance = new GameObject("MainGameController").AddComponent<MainGameController>();
			}
			return m_Instance;
        }
    }
    
	
	/// <summary>
	/// Saves the current player name and time mode first, then the bonuses through the profile
	/// created in Awake.
	/// </summary>
	public void	SetData()
	{
			UserProfiles.SetActivePlayerData(playerName, playWithTime);
        m_UserProfile.SetBonusesData(bonuses);
	}
	
	/// <summary>
	/// Chapters 1 to 9 map to their Texts names; any other number returns an empty string.
	/// </summary>
	public string GetChapterName(int chapter)
	{
		string name = string.Empty;
		switch(chapter)
		{
			case 1:
				name = Texts.Chapter1Name;
				break;
			case 2:
				name = Texts.Chapter2Name;
				break;
			case 3:
				name = Texts.Chapter3Name;
				break;
			case 4:
				name = Texts.Chapter4Name;
				break;
			case 5:
				name = Texts.Chapter5Name;
				break;
			case 6:
                name = Texts.Chapter6Name;
				break;
			case 7:
				name = Texts.Chapter7Name;
				break;
			case 8:
				name = Texts.Chapter8Name;
				break;
			case 9:
				name = Texts.Chapter9Name;
				break;
		}

		return name;
	}
	void Awake () 
    {
        m_CursorTexture = Resources.Load("Images/cursor") as Texture2D;
        // The scene's instance becomes Instance, so its references are the ones used.
        if( m_Instance == null )
        {
            m_Instance = this;
        }
        // A duplicate controller destroys its own GameObject, so only the first one remains.
        if( m_Instance != null && m_Instance != this )
        {
            Destroy (this.gameObject);
        }

        m_UserProfile = new UserProfiles();
        sData = m_UserProfile.GetSettingsData();
        // The shader blends by alpha with depth writes and culling off, so the quad drawn by
        // DrawQuad covers the frame with the alpha passed to GL.Color.
        m_Material = new Material( "Shader \"Plane/No zTest\" { SubShader { Pass { Blend SrcAlpha OneMinusSrcAlpha ZWrite Off Cull Off Fog { Mode Off } BindChannels { Bind \"Color\",color } } } }" );
	}

	void Start()
	{
	}
	public void	UpdateData()
	{
		tutorialData	=	UserProfiles.GetTutorialsData();
		player			=	UserProfiles.GetActivePlayerData();
        // Timed play reads the a_ progress fields and untimed play reads the r_ fields. For
        // example, with playWithTime false, currentLevel becomes player.r_currentLevel.
        if (playWithTime)
        {
			Instance.playerName			=	player.name;
			Instance.maxLevel			=	player.a_maxLevel;
			Instance.maxChapter			=	player.a_maxChapter;
			Instance.currentLevel		=	player.a_currentLevel;
			Instance.currentChapter		=	player.a_currentChapter;
			Instance.score				=	player.a_Score;

        }
        else
        {
			Instance.playerName			=	player.name;
			Instance.maxLevel			=	player.r_maxLevel;
			Instance.maxChapter			=	player.r_maxChapter;
			Instance.currentLevel		=	player.r_currentLevel;
			Instance.currentChapter		=	player.r_currentChapter;
			Instance.score				=	player.r_Score;

        }
	}
	
	void Update()
	{

		// Characters are recorded only while one of C, H, E, A or T is held, and only when exactly
		// one character was typed this frame.
		if (Input.GetKey(KeyCode.C) || Input.GetKey(KeyCode.H) || Input.GetKey(KeyCode.E) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.T)) 
		{
			if(Input.inputString.Length == 1)
			{
				cheatsActivationArray.Add(Input.inputString);
			}
			if(cheatsActivationArray.Count >= 5)
			{
				string cheatString = string.Empty;
				// Joins the last five entries. For example, a buffer of x, c, h, e, a, t gives
				// "cheat" from indices 1 to 5.
				for (int i = cheatsActivationArray.Count - 5; i < cheatsActivationArray.Count ; i++) 
				{
					cheatString += cheatsActivationArray[i];
				}
				
				if(cheatString == "cheat" )
				{
					if(!cheat)
					{
						cheat = true;
						GameObject.Find("cheatText").guiText.text = "Cheats ON";
					}
					else
					{
						cheat = false;
						GameObject.Find("cheatText").guiText.text = string.Empty;
					}
						// Clearing the buffer stops the same five letters from toggling the flag
						// again on the next keypress.
						cheatsActivationArray = new List<string>();
				}
			}
		}
	}
	

	
	public void	LoadMainMenu()
	{
	    LoadLevel(MainMenuScene);
	}
	
	public void	LoadContinueMenu()
	{
	   LoadLevel(ContinueScene);
	}
	
	public void	LoadYouLoseScreen()
	{
	    LoadLevel(LoseScene);
	}
	
	public void	LoadMap()
	{	
		LoadLevel(MapScene);
	}
	
	public void	LoadGame()
	{
        LoadLevel(PlayGameScene);
	}
	

	public void LoadTrophyRoom()
	{
		LoadLevel(TrophyScene);
	}
	
	public void LoadComicsScreen()
	{
	   LoadLevel(ComicsScene);
	}
	
	public void	LoadHelpScreen()
	{
	   LoadLevel(HelpScene);
	}
	
	public void LoadLoadinScreen()
	{
		LoadLevel(LoadingScene);
	}

	public void Quit()
	{
		StartCoroutine(StartQuit());
	}
	
	IEnumerator StartQuit()
	{

		// Increment t unscaled by any animations.
		float t = 0.0f;
		// Draw a quad with alpha -> 1.
		while ( t < 1.0f )
		{
			yield return new WaitForEndOfFrame();
			// Alpha rises by deltaTime / 0.5 each frame, so the screen reaches black after about
			// half a second, and only then does the application quit.
			t = Mathf.Clamp01( t + Time.deltaTime / 0.5f );
			DrawQuad( Color.black, t );
		}
		Application.Quit();
	} 
	
	public	static	bool  Fading
	{
	    get{ return Instance.m_Fading; }
	}
	
	/// <summary>
	/// GL.LoadOrtho maps 0 to 1 onto the whole screen, so these four vertices cover it. Drawing
	/// after WaitForEndOfFrame puts the quad over the finished frame.
	/// </summary>
	void DrawQuad( Color aColor, float aAlpha )
	{
		aColor.a = aAlpha;
		m_Material.SetPass( 0 );
		GL.Color( aColor );
		GL.PushMatrix();
		GL.LoadOrtho();
		GL.Begin( GL.QUADS );
		GL.Vertex3( 0f, 0f, -1f );
		GL.Vertex3( 0f, 1f, -1f );
		GL.Vertex3( 1f, 1f, -1f );
		GL.Vertex3( 1f, 0f, -1f );
		GL.End();
		GL.PopMatrix();
	}
	
	IEnumerator Fade( GameObject aScene, float aFadeOutTime, float aFadeInTime, Color aColor )
	{
		// Increment t unscaled by any animations.
		float t = 0.0f;
		// Draw a quad with alpha -> 1.
		while ( t < 1.0f )
		{
			yield return new WaitForEndOfFrame();
			// For example, with a fade time of 0.25 s at 60 fps, each step adds about 0.067, so
			// full black comes after about 15 frames.
			t = Mathf.Clamp01( t + Time.deltaTime / aFadeOutTime );
			DrawQuad( aColor, t );
		}
        // The scene swap happens while the screen is fully black, and the fade-in then reveals the
        // new scene.
        currentScene.SetActive(false);
        NGUITools.SetActive(aScene, true);
        currentScene = aScene;

		// Draw a quad with alpha -> 0.
		while ( t > 0.0f )
		{
			yield return new WaitForEndOfFrame();
			t = Mathf.Clamp01( t - Time.deltaTime / aFadeInTime );
			DrawQuad( aColor, t );
		}
        
		m_Fading = false;
	}
	
	IEnumerator	FadeTrophyRoom( GameObject aScene, float aFadeOutTime, float aFadeInTime, Color aColor )
	{
		// Increment t unscaled by any animations.
		float t = 0.0f;
		// Draw a quad with alpha -> 1.
		while ( t < 1.0f )
		{
			yield return new WaitForEndOfFrame();
			t = Mathf.Clamp01( t + Time.deltaTime / aFadeOutTime );
			DrawQuad( aColor, t );
		}
        // Only a departing TrophyScene is deactivated. Going from PlayGameScene to TrophyScene
        // leaves PlayGameScene active, and the target is activated only if it is not active
        // already.
        if (currentScene == TrophyScene)
        {
            currentScene.SetActive(false);
        }
        if (!aScene.activeSelf)
        {
            NGUITools.SetActive(aScene, true);
        }
        currentScene = aScene;

		// Draw a quad with alpha -> 0.
		while ( t > 0.0f )
		{
			yield return new WaitForEndOfFrame();
			t = Mathf.Clamp01( t - Time.deltaTime / aFadeInTime );
			DrawQuad( aColor, t );
		}
        
		m_Fading = false;
	}
	void StartFade( GameObject aScene, float aFadeOutTime, float aFadeInTime, Color aColor )
	{
		m_Fading = true;

		//trophyRoom is a little bit bugged. Better if it will take a BIG CUBE to load level

		if(currentScene==PlayGameScene&&aScene==TrophyScene)
		{
			StartCoroutine(FadeTrophyRoom( aScene, aFadeOutTime, aFadeInTime, aColor ) );
		}else if(currentScene==TrophyScene&&aScene==PlayGameScene)
		{
			StartCoroutine(FadeTrophyRoom( aScene, aFadeOutTime, aFadeInTime, aColor ) );
		}else
		{
			StartCoroutine( Fade( aScene, aFadeOutTime, aFadeInTime, aColor ) );
		}
	}
	
	public static void LoadLevel( GameObject scene )
	{
		float fadeOutTime = 0.25f;
        float fadeInTime  = 0.25f;
        Color fadeColor   = Color.black;
        // A request made during a running fade is dropped, not queued. Reading Fading may also
        // create Instance if none exists yet.
        if ( Fading ) { return; }
        
        Instance.StartFade( scene, fadeOutTime, fadeInTime, fadeColor );
	}
}
