/*
 * Calls UserProfiles and SoundController directly, without the menus. Each Session starts from a
 * copy of the game with no Profiles.xml, so every test begins with no players. Separate
 * UserProfiles instances and the static calls are expected to see the same stored data.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>The rules of the profiles in Profiles.xml, and of the sound that the screens rest on.</summary>
public class ProfileTests
{
	[Fact]
	public void NoFileReadsAsNoProfilesAndDefaultSettings()
	{
		using (Session s = new Session())
		{
			UserProfiles profiles = new UserProfiles();
			// A missing file gives no profiles, no active player, the nice cursor on and no
			// tutorial values.
			Assert.True(profiles.IsEmpty());
			Assert.Empty(UserProfiles.GetPlayersList());
			Assert.Null(UserProfiles.GetActivePlayerData());
			Assert.True(profiles.GetSettingsData().NiceCursor);
			Assert.Empty(UserProfiles.GetTutorialsData().values);
		}
	}

	[Fact]
	public void ANewUserIsTheOneActivePlayerAndItsNameIsTaken()
	{
		using (Session s = new Session())
		{
			UserProfiles profiles = new UserProfiles();
			profiles.AddNewUser("Ann");
			// CheckForDoubles returns true while a name is free and false once it is taken. The
			// user added last becomes the active one.
			Assert.True(profiles.CheckForDoubles("Bob"));
			profiles.AddNewUser("Bob");
			Assert.False(profiles.IsEmpty());
			Assert.False(profiles.CheckForDoubles("Ann"));
			Assert.Equal(new[] { "Ann", "Bob" }, UserProfiles.GetPlayersList());
			Assert.Equal("Bob", UserProfiles.GetActivePlayerData().name);
			profiles.SetActivePlayer("Ann");
			Assert.Equal("Ann", UserProfiles.GetActivePlayerData().name);
			Assert.Equal(0, UserProfiles.GetActivePlayerData().a_maxChapter);
		}
	}

	[Fact]
	public void ADeletedPlayerLeavesTheListTheNameCheckAndTheActiveMark()
	{
		using (Session s = new Session())
		{
			UserProfiles profiles = new UserProfiles();
			profiles.AddNewUser("Ann");
			profiles.AddNewUser("Bob");
			// Deleting the active player leaves no active player and frees the name, and a
			// re-added Bob goes to the end of the list.
			UserProfiles.DeletePlayer("Bob");
			Assert.Equal(new[] { "Ann" }, UserProfiles.GetPlayersList());
			Assert.True(profiles.CheckForDoubles("Bob"));
			Assert.Null(UserProfiles.GetActivePlayerData());
			profiles.AddNewUser("Bob");
			Assert.Equal(new[] { "Ann", "Bob" }, UserProfiles.GetPlayersList());
		}
	}

	[Fact]
	public void ProgressIsKeptPerModeAndANewGameZeroesOnlyItsOwnMode()
	{
		using (Session s = new Session())
		{
			UserProfiles profiles = new UserProfiles();
			profiles.AddNewUser("Ann");
			MainGameController game = MainGameController.Instance;
			game.maxChapter = 2; game.maxLevel = 3; game.currentChapter = 1; game.currentLevel = 2; game.score = 100;
			// Both modes are saved from the same controller fields, true into the a_ fields and
			// false into the r_ fields. Starting a new relaxation game zeroes only the r_ fields.
			UserProfiles.SetActivePlayerData("Ann", true);
			game.maxChapter = 5; game.maxLevel = 6; game.currentChapter = 4; game.currentLevel = 5; game.score = 200;
			UserProfiles.SetActivePlayerData("Ann", false);
			PlayerData ann = UserProfiles.GetActivePlayerData();
			Assert.Equal(new[] { 2, 3, 1, 2, 100 }, new[] { ann.a_maxChapter, ann.a_maxLevel, ann.a_currentChapter, ann.a_currentLevel, ann.a_Score });
			Assert.Equal(new[] { 5, 6, 4, 5, 200 }, new[] { ann.r_maxChapter, ann.r_maxLevel, ann.r_currentChapter, ann.r_currentLevel, ann.r_Score });
			profiles.PlayerBeginsNewGameData("Ann", false);
			ann = UserProfiles.GetActivePlayerData();
			Assert.Equal(new[] { 2, 3, 1, 2, 100 }, new[] { ann.a_maxChapter, ann.a_maxLevel, ann.a_currentChapter, ann.a_currentLevel, ann.a_Score });
			Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { ann.r_maxChapter, ann.r_maxLevel, ann.r_currentChapter, ann.r_currentLevel, ann.r_Score });
		}
	}

	[Fact]
	public void SettingsAndTheActivePlayersBonusesReadBackAsStored()
	{
		using (Session s = new Session())
		{
			UserProfiles profiles = new UserProfiles();
			profiles.AddNewUser("Ann");
			profiles.AddNewUser("Bob");
			profiles.SetSettingsData(new SettingsData { NiceCursor = false });
			BonusesData bonuses = profiles.GetBonusesData();
			// The bonuses hold 16 counts under a_ and r_ keys and belong to the active player,
			// Bob, added last. Switching to Ann reads her own zero counts.
			Assert.Equal(16, bonuses.counts.Count);
			bonuses.counts["a_TNT"] = 2;
			bonuses.counts["r_Metheor"] = 7;
			profiles.SetBonusesData(bonuses);
			// A fresh UserProfiles reads back the cursor setting, so the setting is stored beyond
			// the instance that set it.
			Assert.False(new UserProfiles().GetSettingsData().NiceCursor);
			Dictionary<string, int> counts = profiles.GetBonusesData().counts;
			Assert.Equal(new[] { 2, 7, 0 }, new[] { counts["a_TNT"], counts["r_Metheor"], counts["r_TNT"] });
			profiles.SetActivePlayer("Ann");
			Assert.Equal(0, profiles.GetBonusesData().counts["a_TNT"]);
		}
	}

	[Fact]
	public void MusicThatAlreadyPlaysIsNotRestarted()
	{
		using (Session s = new Session())
		{
			s.Do("wait 1");
			SoundController sound = MainGameController.Instance.soundController;
			sound.music.loop = false;
			// Asking for the main menu music that the wait already started leaves loop false,
			// showing it was not restarted. The numbered clip 3 is new, so it starts and loops.
			sound.SwitchMusicClip(EMusicClip.MainMenu);
			Assert.False(sound.music.loop);
			sound.SwitchMusicClip(3);
			Assert.True(sound.music.loop && sound.music.isPlaying && sound.music.clip.name == "Music3");
		}
	}
}
