// The start's stand-in for the engine's scene files: builds the first scene and the eight screens
// that the game loads from Resources "Prefabs/Scenes/", in code, with the objects and wiring that
// each controller's fields and lookups need. Nothing is drawn; clips, movies and images are blank.
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		static UIFont s_NormalFont = new UIFont("NormalFont");
		static UIFont s_HoverFont = new UIFont("HoverFont");
		static Texture2D s_Cursor;
		static GameObject s_Assets;

		static GameObject Add(GameObject parent, string name, bool active = true)
		{
			GameObject go = new GameObject(name);
			go.SetActive(active);
			if (parent != null)
				go.transform.parent = parent.transform;
			return go;
		}

		static UILabel Label(GameObject parent, string name, string section = null, string key = null)
		{
			UILabel label = Add(parent, name).AddComponent<UILabel>();
			if (key != null)
			{
				LocalizationHandler handler = label.gameObject.AddComponent<LocalizationHandler>();
				handler.section = section;
				handler.key = key;
			}
			return label;
		}

		static T Set<T>(GameObject go, System.Action<T> wire) where T : Component
		{
			T c = go.AddComponent<T>();
			wire(c);
			return c;
		}

		/// <summary>
		/// A button wired as the scene would: a message to target with its own object, the click
		/// sound, and a caption from the Buttons texts.
		/// </summary>
		static GameObject Button(GameObject parent, string name, GameObject target, string function, string caption)
		{
			GameObject button = Add(parent, name);
			button.AddComponent<UIButton>();
			Set<UIButtonMessage>(button, m => { m.target = target; m.functionName = function; });
			button.AddComponent<ButtonSound>();
			Label(button, "Label", "Buttons", caption);
			return button;
		}

		static GameObject Dialog(GameObject parent, string name, string captionKey)
		{
			GameObject dialog = Add(parent, name, false);
			Label(dialog, "Caption", "Dialogs", captionKey);
			return dialog;
		}

		static AudioClip[] Clips(string name, int count, float length)
		{
			AudioClip[] clips = new AudioClip[count];
			for (int i = 0; i < count; i++)
				clips[i] = new AudioClip(name + i, length);
			return clips;
		}

		/// <summary>
		/// Adds the cursor and the screens to Resources, then builds the first scene inactive, wires
		/// it and activates it with Texts first, as a scene load does.
		/// </summary>
		public static void Load()
		{
			s_Cursor = new Texture2D(32, 32) { name = "cursor" };
			Resources.Add("Images/cursor", s_Cursor);
			s_Assets = Add(null, "Assets", false);
			GameObject[] screens = { MainMenu(), Continue(), Lose(), Add(null, MainGameController.m_MapSceneName, false), PlayGame(), Trophy(), Comics(), Help() };
			foreach (GameObject screen in screens)
				Resources.Add(MainGameController.m_PathToScenesPrefs + screen.name, screen);

			GameObject texts = Add(null, "Texts", false);
			texts.AddComponent<Texts>();
			GameObject cheat = Add(null, "CheatText", false);
			cheat.AddComponent<CheatText>();
			GameObject cheatText = Add(null, "cheatText", false);
			cheatText.AddComponent<GUIText>();

			GameObject sound = Add(null, "SoundController", false);
			SoundController soundController = Set<SoundController>(sound, s =>
			{
				s.music = sound.AddComponent<AudioSource>();
				s.effects = sound.AddComponent<AudioSource>();
				s.musicClips = Clips("Music", 20, 120);
				s.effectClips = Clips("Effect", 21, 0.2f);
			});

			GameObject loadingScene = Add(null, "LoadingScene", false);
			GameObject loadingScreen = Add(loadingScene, "LoadingScreen");
			Set<LoadingScreenController>(loadingScreen, l =>
			{
				l.m_CursorTexture = s_Cursor;
				l.m_ProgressBar = Add(loadingScreen, "ProgressBar").AddComponent<UISprite>();
				l.m_ProgressBar.fillAmount = 0;
				l.startButtonLable = Label(loadingScreen, "StartLabel");
				l.startButtonLable.gameObject.AddComponent<Animator>();
			});

			GameObject game = Add(null, "MainGameController", false);
			Set<MainGameController>(game, g => { g.soundController = soundController; g.LoadingScene = loadingScene; });

			foreach (GameObject root in new[] { texts, cheat, cheatText, sound, game, loadingScene })
				root.SetActive(true);
		}

		static GameObject MainMenu()
		{
			GameObject scene = Add(null, MainGameController.m_MainMenuSceneName, false);
			GameObject controllerObject = Add(scene, "MainMenuController");
			MainMenuController menu = controllerObject.AddComponent<MainMenuController>();
			menu.m_CursorTexture = s_Cursor;
			menu.m_HelloPlayerLabel = Label(scene, "HelloLabel");
			menu.particles = Add(scene, "Particles");

			GameObject logo = Add(scene, "Logo");
			menu.logoButtonParent = logo.AddComponent<LogoImageButton>();
			Set<UIButtonMessage>(logo, m => { m.target = controllerObject; m.functionName = "OnLogoClick"; });

			menu.m_CommentPanel = Add(scene, "CommentPanel", false);
			UILabel commentLabel = Label(menu.m_CommentPanel, "CommentLabel");
			string[,] buttons =
			{
				{ "AdventureButton", "StartAdventure", "Adventure", "OnPlayAdventures" },
				{ "RelaxationButton", "StartRelaxation", "Relaxation", "OnPlayRelax" },
				{ "PlayersButton", "OpenPlayersList", "Players", "OnChoosePlayer" },
				{ "ScoreButton", "OpenScore", "Score", "OnScore" },
				{ "TrophyButton", "OpenTrophy", "Trophy", "OnTrophy" },
				{ "SettingsButton", "OpenSettings", "Settings", "OnSettings" },
				{ "HelpButton", "OpenHelp", "Help", "OnHelp" },
				{ "CreatorsButton", "OpenCreators", "Creators", null },
				{ "ExitButton", "OpenExitDlg", "Exit", "OnExit" },
			};
			for (int i = 0; i < buttons.GetLength(0); i++)
			{
				GameObject button = Button(scene, buttons[i, 0], controllerObject, buttons[i, 1], buttons[i, 2]);
				Set<ImageButtonHover>(button, h =>
				{
					h.label = button.transform.GetComponentInChildren<UILabel>();
					h.normalFont = s_NormalFont;
					h.hoverFont = s_HoverFont;
				});
				if (buttons[i, 3] != null)
					Set<Comment>(button, c =>
					{
						c.m_CommentText = (Comment.CommentText)System.Enum.Parse(typeof(Comment.CommentText), buttons[i, 3]);
						c.m_Comment = menu.m_CommentPanel;
						c.m_Label = commentLabel;
					});
			}

			menu.inputErrorPanel = Dialog(scene, "ErrorPanel", "Error");
			menu.inputErrorLabel = Label(menu.inputErrorPanel, "ErrorLabel");
			Button(menu.inputErrorPanel, "ErrorCloseButton", controllerObject, "CloseDlg", "Close");

			menu.m_ExitDialog = Dialog(scene, "ExitDialog", "ExitQuestion");
			Button(menu.m_ExitDialog, "ExitYesButton", controllerObject, "Quit", "Yes");
			Button(menu.m_ExitDialog, "ExitCloseButton", controllerObject, "CloseDlg", "No");
			menu.m_SettingsMenu = Dialog(scene, "SettingsDialog", "Settings");
			Button(menu.m_SettingsMenu, "SettingsCloseButton", controllerObject, "CloseDlg", "Close");
			menu.m_ScoreMenu = Dialog(scene, "ScoreDialog", "HighScores");
			menu.m_ScoreMenu.AddComponent<HightScoresDlg>().scoreLabel = Label(menu.m_ScoreMenu, "ScoreList");
			Button(menu.m_ScoreMenu, "ScoreCloseButton", controllerObject, "CloseDlg", "Close");
			menu.m_CreatorsMenu = Dialog(scene, "CreatorsDialog", "Creators");
			Button(menu.m_CreatorsMenu, "CreatorsCloseButton", controllerObject, "CloseDlg", "Close");
			menu.m_NoActivePlayer = Dialog(scene, "NoActivePlayerPanel", "ThereIsNoActivePlayer");
			Button(menu.m_NoActivePlayer, "NoActivePlayerCloseButton", controllerObject, "CloseDlg", "Close");

			menu.NoPlayerPanel = Dialog(scene, "NoPlayerPanel", "EnterYourName");
			menu.NoPlayerInput = Add(menu.NoPlayerPanel, "NoPlayerInput").AddComponent<UIInput>();
			Set<EnterSend>(Button(menu.NoPlayerPanel, "NoPlayerOkButton", controllerObject, "PressOkEnterName", "Ok"), e => e.inputErrorPanel = menu.inputErrorPanel);

			menu.m_PlayerChooseMenu = Dialog(scene, "ChoosePlayerDialog", "ChoosePlayer");
			menu.m_PlayerChooseMenu.AddComponent<UIPanel>();
			GameObject chooser = menu.m_PlayerChooseMenu;
			Set<ChosePlayerDlg>(chooser, d =>
			{
				d.mmControl = menu;
				d.inputErrorPanel = menu.inputErrorPanel;
				d.inputErrorLabel = menu.inputErrorLabel;
				d.playerListItemsHolder = Add(chooser, "PlayerList").transform;
				d.playerButtonPref = PlayerRow();
				Button(chooser, "NewPlayerButton", chooser, "OpenCreateNewPlayer", "NewPlayer");
				d.deleteButton = Button(chooser, "DeletePlayerButton", chooser, "OpenDeletePlayerDlg", "Delete").AddComponent<UIImageButton>();
				Button(chooser, "SavePlayerButton", chooser, "SaveChanges", "Save");
				Button(chooser, "ChoosePlayerCloseButton", chooser, "CloseDlg", "Close");
				d.m_CreateNewPlayerPanel = Dialog(chooser, "CreatePlayerPanel", "EnterYourName");
				d.m_NameEdit = Add(d.m_CreateNewPlayerPanel, "NewPlayerInput").AddComponent<UIInput>();
				Set<EnterSend>(Button(d.m_CreateNewPlayerPanel, "NewPlayerOkButton", chooser, "AddNewPlayer", "Ok"), e => e.inputErrorPanel = menu.inputErrorPanel);
				Button(d.m_CreateNewPlayerPanel, "NewPlayerCancelButton", chooser, "CloseNewPlayerPanel", "Cancel");
				d.m_DeletePlayerDlg = Dialog(chooser, "DeletePlayerDialog", "DeletePlayer");
				Button(d.m_DeletePlayerDlg, "DeleteYesButton", chooser, "DeleteSelected", "Yes");
				Button(d.m_DeletePlayerDlg, "DeleteCloseButton", controllerObject, "CloseDlg", "No");
			});
			return scene;
		}

		/// <summary>
		/// The player row prefab: an asset outside the screens, its name label and a background
		/// shown when selected.
		/// </summary>
		static UIButton PlayerRow()
		{
			GameObject row = Add(s_Assets, "PlayerRow");
			row.AddComponent<ButtonSound>();
			Set<PlayerListItem>(row, item =>
			{
				item.playersNameLabel = Label(row, "Name");
				item.background = Add(row, "Background", false);
				item.background.AddComponent<UISprite>();
			});
			return row.AddComponent<UIButton>();
		}

		static GameObject Continue()
		{
			GameObject scene = Add(null, MainGameController.m_ContinueSceneName, false);
			GameObject controller = Add(scene, "ContinueScreenController");
			Set<ContinueScreenController>(controller, c =>
			{
				c.maxChapterLevel = Label(scene, "ChapterLevelLabel");
				c.chapterName = Label(scene, "ChapterNameLabel");
				c.score = Label(scene, "ScoreLabel");
				Button(scene, "ContinueButton", controller, "ContinueSavedGame", "Continue");
				Button(scene, "NewGameButton", controller, "OpenBeginNewGameDlg", "NewGame");
				Button(scene, "ContinueBackButton", controller, "ReturnToMainMenu", "Back");
				c.m_NewGameDlgPanel = Dialog(scene, "NewGameDialog", "NewGameQuestion");
				Button(c.m_NewGameDlgPanel, "NewGameYesButton", controller, "BeginNewGame", "Yes");
				Button(c.m_NewGameDlgPanel, "NewGameCloseButton", controller, "CloseDlg", "No");
			});
			return scene;
		}

		static GameObject Lose()
		{
			GameObject scene = Add(null, MainGameController.m_LoseSceneName, false);
			GameObject controller = Add(scene, "YouLoseController");
			controller.AddComponent<YouLoseController>();
			Label(scene, "Caption", "PartitialText", "YouLose");
			Button(scene, "LoseMainMenuButton", controller, "LoadMainMenu", "MainMenu");
			Button(scene, "LoseMapButton", controller, "LoadMap", "Map");
			return scene;
		}

		/// <summary>
		/// The game screen: its LevelController and a 3 by 2 board whose tiles carry a jewel on
		/// layer 0 (with its hover shine) and a shine on layer 3.
		/// </summary>
		static GameObject PlayGame()
		{
			GameObject scene = Add(null, MainGameController.m_PlayGameSceneName, false);
			Add(scene, "LevelController").AddComponent<LevelController>();
			GameObject board = Add(scene, "Board");
			board.tag = "Match3Board";
			Set<Board>(board, b => { b.boardSizeX = 3; b.boardSizeY = 2; });
			Texture2D jewelTexture = new Texture2D(64, 64) { name = "jewel" };
			for (int x = 0; x < 3; x++)
				for (int y = 0; y < 2; y++)
				{
					GameObject jewel = Add(board, "Jewel_" + x + "_" + y);
					jewel.transform.localPosition = new Vector3(x, y, 0);
					Set<Jewel>(jewel, j => j.jTexture = Set<SpriteRenderer>(jewel, s => s.sprite = new Sprite(jewelTexture)));
					GameObject hover = Add(jewel, "HoverBlick");
					hover.AddComponent<Renderer>().material = new Material(Shader.Find("Blick"));
					hover.AddComponent<HoverBlick>();
					GameObject blick = Add(board, "Blick_" + x + "_" + y);
					blick.transform.localPosition = new Vector3(x, y, 3);
					blick.AddComponent<Renderer>().material = new Material(Shader.Find("Blick"));
					blick.AddComponent<Blick>();
				}
			return scene;
		}

		static GameObject Trophy()
		{
			GameObject scene = Add(null, MainGameController.m_TrophySceneName, false);
			GameObject controllerObject = Add(scene, "TrophyController");
			TrophyController controller = controllerObject.AddComponent<TrophyController>();
			controller.nameLabel = Label(scene, "TrophyName");
			controller.descriptionLabel = Label(scene, "TrophyStory");
			foreach (TrophyHover.TrophyType type in System.Enum.GetValues(typeof(TrophyHover.TrophyType)))
			{
				GameObject trophy = Add(scene, type.ToString());
				typeof(TrophyController).GetField(type.ToString()).SetValue(controller, trophy.AddComponent<TrophyImageButton>());
				Set<TrophyHover>(trophy, h => { h.trophyType = type; h.trophyController = controller; });
				GameObject background = Add(trophy, "Background");
				background.transform.localPosition = new Vector3(0, -1000, 0);
				background.AddComponent<TrophyBackground>();
			}
			Button(scene, "TrophyBackButton", controllerObject, "GoToMainMenu", "Back");
			return scene;
		}

		/// <summary>
		/// The comics screen with a blank 2-second movie for each chapter 0 to 9.
		/// </summary>
		static GameObject Comics()
		{
			GameObject scene = Add(null, MainGameController.m_ComicsSceneName, false);
			GameObject controller = Add(scene, "ComicsController");
			Set<ComicsController>(controller, c =>
			{
				c.video = new Texture[10];
				for (int i = 0; i < c.video.Length; i++)
					c.video[i] = new MovieTexture(2) { name = "Chapter" + i + "Movie" };
				c.texture = Add(scene, "Movie").AddComponent<UITexture>();
				c.texture.material = new Material(Shader.Find("Unlit/Texture"));
			});
			Button(scene, "SkipButton", controller, "LoadMapScreen", "Skip");
			return scene;
		}

		static GameObject Help()
		{
			GameObject scene = Add(null, MainGameController.m_HelpSceneName, false);
			GameObject controller = Add(scene, "HelpController");
			controller.AddComponent<HelpController>();
			Label(scene, "HelpText", "Dialogs", "Help");
			Button(scene, "HelpBackButton", controller, "LoadMainMenu", "Back");
			return scene;
		}
	}
}
