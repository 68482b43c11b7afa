/*
 * Plays through the screens that follow the main menu. Each test sets Ann's saved progress through
 * MainGameController and UserProfiles, then checks which scene clone show lists after each click
 * and wait. A mode with no progress leads to the comics and one with progress to the continue
 * screen. The tests also cover the trophy room, help, the lose screen and the SetData and
 * UpdateData round trip.
 */
using UnityEngine;
using Xunit;

/// <summary>Game modes, continue screen, comics, trophy room, help, lose, saving.</summary>
public class PlayTests
{
	/// <summary>Saves Ann's progress of one mode through MainGameController, as a level would.</summary>
	static void Progress(bool timed, int maxChapter, int maxLevel, int score)
	{
		// Sets the maximum and current chapter to the same value, and likewise the level, then
		// saves them with the score: timed true writes the adventure fields, false the relaxation
		// ones.
		MainGameController game = MainGameController.Instance;
		game.maxChapter = game.currentChapter = maxChapter;
		game.maxLevel = game.currentLevel = maxLevel;
		game.score = score;
		UserProfiles.SetActivePlayerData("Ann", timed);
	}

	[Fact]
	public void AdventureWithoutProgressPlaysTheComicsAndRelaxationWithProgressContinues()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			// Only relaxation gets progress here. Adventure therefore starts the comics with the
			// timer on, while Relaxation opens the continue screen with its saved score of 40.
			Progress(false, 2, 3, 40);
			Assert.Contains("\nComicsScene(Clone)\n", s.Do("click AdventureButton", "wait 1", "show"));
			Assert.True(MainGameController.Instance.playWithTime);
			s.Do("click SkipButton", "wait 1");
			MainGameController.Instance.LoadMainMenu();
			Assert.Contains("\nContinueScene(Clone)\n", s.Do("wait 1", "click RelaxationButton", "wait 1", "show"));
			Assert.False(MainGameController.Instance.playWithTime);
			Assert.Equal(40, MainGameController.Instance.score);
		}
	}

	[Fact]
	public void WithNoActivePlayerAModeOpensTheNoActivePlayerPanelUntilTheChooserMakesTheFirstActive()
	{
		using (Session s = new Session())
		{
			UserProfiles profiles = new UserProfiles();
			profiles.AddNewUser("Ann");
			// No profile is called nobody, so the menu starts with no active player and with the
			// nice cursor of the default settings.
			profiles.SetActivePlayer("nobody");
			string show = s.ToMenu();
			Assert.Contains("cursor: cursor\n", show);
			Assert.Contains("\n  NoActivePlayerPanel\n", s.Do("click AdventureButton", "show"));
			// Saving in the chooser without picking a row is expected to make the first player,
			// Ann, active. The cursor setting changed after that is in force once the comics load.
			s.Do("click NoActivePlayerCloseButton", "click PlayersButton", "wait 0.5", "click SavePlayerButton");
			profiles.SetSettingsData(new SettingsData { NiceCursor = false });
			show = s.Do("click RelaxationButton", "wait 1", "show");
			Assert.Contains("\nComicsScene(Clone)\n", show);
			Assert.Contains("cursor: system\n", show);
		}
	}

	[Fact]
	public void ContinueScreenShowsTheProgressAndContinuesOnTheMap()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			Progress(true, 2, 3, 12345);
			string show = s.Do("click AdventureButton", "wait 1", "show");
			// Chapter and level are joined by five spaces, and 12345 is shown grouped by thousands
			// as 12,345.
			Assert.True(Session.Has(show, "ChapterLevelLabel label \"Chapter 2     Level 3\""));
			Assert.True(Session.Has(show, "ChapterNameLabel label \"Chapter 2 name\""));
			Assert.True(Session.Has(show, "ScoreLabel label \"12,345\""));
			Assert.Contains("\nMainMenuScene(Clone)\n", s.Do("click ContinueBackButton", "wait 1", "show"));
			Assert.Contains("\nMapScene(Clone)\n", s.Do("click AdventureButton", "wait 1", "click ContinueButton", "wait 1", "show"));
		}
	}

	[Fact]
	public void NewGameResetsOnlyTheModesProgressAndPlaysTheComics()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			Progress(true, 2, 3, 500);
			Progress(false, 4, 5, 600);
			// The new game dialog is first closed with no effect, then confirmed. Only the
			// adventure fields drop to zero; the relaxation ones keep 4, 5 and 600.
			s.Do("click AdventureButton", "wait 1", "click NewGameButton");
			Assert.DoesNotContain("NewGameDialog", s.Do("click NewGameCloseButton", "show"));
			Assert.Contains("\nComicsScene(Clone)\n", s.Do("click NewGameButton", "click NewGameYesButton", "wait 1", "show"));
			PlayerData ann = UserProfiles.GetActivePlayerData();
			Assert.Equal(new[] { 0, 0, 0 }, new[] { ann.a_maxChapter, ann.a_maxLevel, ann.a_Score });
			Assert.Equal(new[] { 4, 5, 600 }, new[] { ann.r_maxChapter, ann.r_maxLevel, ann.r_Score });
		}
	}

	[Fact]
	public void ComicsPlayTheChaptersMovieThenGoOnToTheGame()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			string show = s.Do("click AdventureButton", "wait 1", "show");
			Assert.Contains("music: Music10\n", show);
			// With no progress the comics for chapter 0 play. Two seconds later they hand over to
			// the game with the maximum and current chapter and level all set to 1.
			Assert.True(Session.Has(show, "Movie texture Chapter0Movie 0x0"));
			Assert.Contains("\nPlayGameScene(Clone)\n", s.Do("wait 2", "show"));
			MainGameController game = MainGameController.Instance;
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { game.maxChapter, game.currentChapter, game.maxLevel, game.currentLevel });
		}
	}

	[Fact]
	public void SkippingTheNextChaptersComicsOpensTheMap()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			Progress(true, 1, 0, 0);
			string show = s.Do("click AdventureButton", "wait 1", "show");
			// Maximum chapter 1 at level 0 is shown as chapter 2, level 1. Skipping that chapter's
			// comics opens the map and saves 2 and 1 as the maximum.
			Assert.True(Session.Has(show, "ChapterLevelLabel label \"Chapter 2     Level 1\""));
			Assert.Contains("music: Music11\n", s.Do("click ContinueButton", "wait 1", "show"));
			Assert.Contains("\nMapScene(Clone)\n", s.Do("click SkipButton", "wait 1", "show"));
			Assert.Equal(new[] { 2, 1 }, new[] { MainGameController.Instance.maxChapter, MainGameController.Instance.maxLevel });
		}
	}

	[Fact]
	public void TrophyRoomShowsTheEarnedTrophiesAndTheirStories()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			MainGameController.Instance.player = new PlayerData { Points250k = true };
			UserProfiles.SetActivePlayerData("Ann", true);
			string show = s.Do("click TrophyButton", "wait 1", "show");
			Assert.True(Session.Has(show, "Points250k button on"));
			Assert.True(Session.Has(show, "Left10s button off"));
			Assert.True(Session.Has(show, "TrophyName label \"Trophies\""));
			// Left10s is not earned, so hovering it is refused. Hovering the earned trophy shows
			// its name and story, and leaving it brings back the prompt.
			Assert.Contains("is off", s.Do("hover Left10s on"));
			show = s.Do("hover Points250k on", "show");
			Assert.True(Session.Has(show, "TrophyName label \"250 000 points\""));
			Assert.True(Session.Has(show, "TrophyStory label \"Story of the trophy 250 000 points\""));
			Assert.True(Session.Has(s.Do("hover Points250k off", "show"), "TrophyStory label \"Point at a trophy to read its story\""));
			Assert.Contains("\nMainMenuScene(Clone)\n", s.Do("click TrophyBackButton", "wait 1", "show"));
		}
	}

	[Fact]
	public void TrophyRoomFromAGameMovesTheNewTrophiesBackgroundsAndReturnsToTheGame()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			MainGameController game = MainGameController.Instance;
			game.player = new PlayerData { Combo15PerMove = true, Left10s = true };
			game.LoadGame();
			s.Do("wait 1");
			LevelController level = GameObject.Find("LevelController").GetComponent<LevelController>();
			// After this stack entry the test expects Combo15PerMove's first child moved off zero
			// and Left10s's left at zero. Going back should empty the stack and return to the
			// running game, not to the trophy scene.
			level.TrophyRoomStack.Add(10);
			game.LoadTrophyRoom();
			string show = s.Do("wait 1", "show");
			Assert.True(Session.Has(show, "Left10s button on") && Session.Has(show, "Combo15PerMove button on"));
			Assert.True(Session.Has(show, "Points250k button off"));
			Assert.Equal(Vector3.zero, GameObject.Find("Left10s").transform.GetChild(0).localPosition);
			Assert.NotEqual(Vector3.zero, GameObject.Find("Combo15PerMove").transform.GetChild(0).localPosition);
			show = s.Do("click TrophyBackButton", "wait 1", "show");
			Assert.Empty(level.TrophyRoomStack);
			Assert.Contains("\nPlayGameScene(Clone)\n", show);
			Assert.DoesNotContain("TrophyScene", show);
		}
	}

	[Fact]
	public void HelpAndLoseScreensGoToTheMainMenuOrTheMap()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			Assert.Contains("\nMainMenuScene(Clone)\n", s.Do("click HelpButton", "wait 1", "click HelpBackButton", "wait 1", "show"));
			// The lose screen is loaded twice so that each of its two buttons can be followed.
			MainGameController.Instance.LoadYouLoseScreen();
			Assert.True(Session.Has(s.Do("wait 1", "show"), "Caption label \"You lose\""));
			Assert.Contains("\nMainMenuScene(Clone)\n", s.Do("click LoseMainMenuButton", "wait 1", "show"));
			MainGameController.Instance.LoadYouLoseScreen();
			Assert.Contains("\nMapScene(Clone)\n", s.Do("wait 1", "click LoseMapButton", "wait 1", "show"));
		}
	}

	[Fact]
	public void SetDataStoresTheGameStateThatUpdateDataReadsBack()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			// Relaxation is started first, so SetData and UpdateData work on the relaxation fields
			// and bonuses, and the adventure score stays 0.
			s.Do("click RelaxationButton", "wait 1");
			MainGameController game = MainGameController.Instance;
			game.maxChapter = 3; game.maxLevel = 4; game.currentChapter = 2; game.currentLevel = 1; game.score = 777;
			game.player.Points1kk = true;
			game.bonuses.counts["r_Axe"] = 5;
			game.SetData();
			game.maxChapter = game.maxLevel = game.currentChapter = game.currentLevel = game.score = 0;
			game.UpdateData();
			Assert.Equal(new[] { 3, 4, 2, 1, 777 }, new[] { game.maxChapter, game.maxLevel, game.currentChapter, game.currentLevel, game.score });
			Assert.True(game.player.Points1kk);
			Assert.Equal(5, new UserProfiles().GetBonusesData().counts["r_Axe"]);
			Assert.Equal(0, game.player.a_Score);
			// The test expects a name for chapter 9 and an empty string for chapter 10.
			Assert.Equal("Chapter 9 name", game.GetChapterName(9));
			Assert.Equal("", game.GetChapterName(10));
		}
	}
}
