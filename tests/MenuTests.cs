/*
 * Drives the menu screens through Session command lines: clicks, typed input, keys, hovers and
 * waits. It reads the outcome from the text tree that show prints, where indentation follows
 * nesting and each line names an object and its state. Profiles are prepared either through
 * UserProfiles directly or through the first-player panel that Session.ToMenu fills in.
 */
using UnityEngine;
using Xunit;

/// <summary>First player, main menu, high scores and the choose player dialog.</summary>
public class MenuTests
{
	/// <summary>Adds a player through the profiles with these scores, as a finished game would.</summary>
	static void AddPlayer(string name, int adventureScore, int relaxationScore)
	{
		// Each SetActivePlayerData call stores the score MainGameController holds at that moment,
		// so the score is set just before it: true saves it as the adventure score, false as the
		// relaxation score.
		new UserProfiles().AddNewUser(name);
		MainGameController.Instance.score = adventureScore;
		UserProfiles.SetActivePlayerData(name, true);
		MainGameController.Instance.score = relaxationScore;
		UserProfiles.SetActivePlayerData(name, false);
	}

	[Fact]
	public void FirstPlayerIsCreatedFromTheNamePanelAndGreeted()
	{
		using (Session s = new Session())
		{
			string show = s.ToMenu();
			// With no profile the menu opens on the name panel, its input empty and focused,
			// without the particles behind it.
			Assert.True(Session.Has(show, "NoPlayerInput input \"\" selected"));
			Assert.DoesNotContain("Particles", show);
			show = s.Do("input NoPlayerInput Ann", "key Return", "wait 0.5", "show");
			Assert.True(Session.Has(show, "HelloLabel label \"Hello Ann\""));
			Assert.DoesNotContain("NoPlayerPanel", show);
		}
	}

	[Fact]
	public void AnEmptyOrPlaceholderFirstNameOpensTheErrorPanel()
	{
		using (Session s = new Session())
		{
			s.ToMenu();
			// Both the empty name and the placeholder text count as no name. The error closes
			// before the next try, and no profile is ever written.
			foreach (string name in new[] { "", "Enter your name" })
			{
				string show = s.Do("input NoPlayerInput " + name, "click NoPlayerOkButton", "show");
				Assert.True(Session.Has(show, "ErrorLabel label \"Incorrect name\""));
				Assert.True(Session.Has(show, "HelloLabel label \"There is no active player\""));
				s.Do("click ErrorCloseButton");
			}
			Assert.True(new UserProfiles().IsEmpty());
		}
	}

	[Fact]
	public void MenuDialogsOpenAndCloseAndModalOnesHideTheParticles()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			foreach (string dialog in new[] { "Exit", "Settings", "Score", "Creators" })
			{
				string show = s.Do("click " + dialog + "Button", "show");
				// The newline and two-space indent match the dialog's own line at its nesting
				// depth, not some longer name that contains it. The particles hide while each
				// dialog is open and return once it closes.
				Assert.Contains("\n  " + dialog + "Dialog\n", show);
				Assert.DoesNotContain("Particles", show);
				show = s.Do("click " + dialog + "CloseButton", "show");
				Assert.DoesNotContain(dialog + "Dialog", show);
				Assert.Contains("Particles", show);
			}
			AudioSource effects = MainGameController.Instance.soundController.effects;
			// After these clicks the effects source is expected to be playing the clip named
			// Effect20.
			Assert.True(effects.clip.name == "Effect20" && effects.isPlaying);
		}
	}

	[Fact]
	public void HoveringAMenuButtonShowsItsHintAndHoverFont()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			string show = s.Do("hover ScoreButton on", "show");
			Assert.True(Session.Has(show, "CommentLabel label \"Best scores\""));
			Assert.True(Session.Has(show, "Label label \"Score\" font HoverFont"));
			show = s.Do("hover ScoreButton off", "show");
			Assert.DoesNotContain("CommentPanel", show);
			Assert.True(Session.Has(show, "Label label \"Score\" font NormalFont"));
		}
	}

	[Fact]
	public void TrophyAndHelpButtonsLoadTheirScreens()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			Assert.Contains("\nTrophyScene(Clone)\n", s.Do("click TrophyButton", "wait 1", "show"));
			s.Do("click TrophyBackButton", "wait 1");
			Assert.Contains("\nHelpScene(Clone)\n", s.Do("click HelpButton", "wait 1", "show"));
			Assert.Contains("\nMainMenuScene(Clone)\n", s.Do("click HelpBackButton", "wait 1", "show"));
		}
	}

	[Fact]
	public void HighScoresListThePlayersOfTheCurrentModeHighestFirst()
	{
		using (Session s = new Session())
		{
			AddPlayer("Ann", 300, 50);
			AddPlayer("Bob", 900, 10);
			AddPlayer("Cid", 600, 70);
			s.ToMenu();
			HightScoresDlg.currentList = Texts.Adventure;
			// Adventure lists Bob 900, Cid 600, Ann 300. The relaxation order Cid 70, Ann 50, Bob
			// 10 is checked only after closing and reopening the dialog, since the test expects
			// the list to be built when the dialog opens.
			Assert.True(Session.Has(s.Do("click ScoreButton", "show"), "ScoreList label \"Bob 900\\nCid 600\\nAnn 300\""));
			HightScoresDlg.currentList = Texts.Relaxetion;
			Assert.True(Session.Has(s.Do("click ScoreCloseButton", "click ScoreButton", "show"), "ScoreList label \"Cid 70\\nAnn 50\\nBob 10\""));
		}
	}

	[Fact]
	public void ChoosePlayerDialogAddsPlayersAndSavesTheSelectedOneAsActive()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			string show = s.Do("click PlayersButton", "wait 0.5", "show");
			Assert.Contains("PlayerRow(Clone) button on\n        Name label \"Ann\"\n        Background", show);
			// A taken name and an empty name each show their own error and leave the input reset
			// to its placeholder, still focused. Cancel closes the new player panel before the
			// next try.
			foreach (string[] attempt in new[] { new[] { "Ann", "This name is already taken" }, new[] { "", "Incorrect name" } })
			{
				show = s.Do("click NewPlayerButton", "input NewPlayerInput " + attempt[0], "click NewPlayerOkButton", "show");
				Assert.True(Session.Has(show, "ErrorLabel label \"" + attempt[1] + "\""));
				Assert.True(Session.Has(show, "NewPlayerInput input \"Enter your name\" selected"));
				s.Do("click ErrorCloseButton", "click NewPlayerCancelButton");
			}
			s.Do("click NewPlayerButton", "input NewPlayerInput Bob", "click NewPlayerOkButton");
			// Bob becomes the active player as soon as he is added, before any row is saved.
			Assert.Equal("Bob", UserProfiles.GetActivePlayerData().name);
			show = s.Do("click PlayerRow(Clone)#1", "show");
			Assert.Contains("Name label \"Ann\"\n        Background fill 1\n      PlayerRow(Clone) button on\n        Name label \"Bob\"\n    NewPlayerButton", show);
			s.Do("click SavePlayerButton", "click PlayersButton", "wait 0.5", "click PlayerRow(Clone)#2", "click SavePlayerButton");
			show = s.Do("show");
			Assert.True(Session.Has(show, "HelloLabel label \"Hello Bob\""));
			Assert.DoesNotContain("ChoosePlayerDialog", show);
		}
	}

	[Fact]
	public void ChoosePlayerDialogDeletesTheSelectedPlayerAndAsksForANewOneWhenNoneIsLeft()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			// Deleting the only player empties the list and turns the delete button off, so a
			// further click is refused with a message containing "is off". Closing the chooser
			// then keeps it open on the panel for creating a player.
			s.Do("click PlayersButton", "wait 0.5", "click DeletePlayerButton", "click DeleteYesButton");
			string show = s.Do("show");
			Assert.DoesNotContain("PlayerRow", show);
			Assert.DoesNotContain("DeletePlayerDialog", show);
			Assert.True(Session.Has(show, "DeletePlayerButton button off"));
			Assert.True(new UserProfiles().IsEmpty());
			Assert.Contains("is off", s.Do("click DeletePlayerButton"));
			show = s.Do("click ChoosePlayerCloseButton", "show");
			Assert.Contains("\n    CreatePlayerPanel\n", show);
			Assert.Contains("\n  ChoosePlayerDialog\n", show);
		}
	}
}
