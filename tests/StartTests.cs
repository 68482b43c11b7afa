/*
 * Tests run the game through a Session, which takes scripted commands such as wait, key, click,
 * type, hover and quit and returns a text dump of the scene for the assertions to search. Each
 * test opens its own Session in a using block, so the session is disposed when the test ends. Some
 * tests also read state directly through GameObject.Find, the session's game object and directory,
 * or Browser, which returns the addresses that were opened.
 */
using System.IO;
using System.Threading;
using Ini;
using UnityEngine;
using Xunit;

/// <summary>Start, texts, INI file, cheat, quit and logo.</summary>
public class StartTests
{
	[Fact]
	public void LoadingScreenLoadsEveryScreenThenAnyKeyFadesToTheMainMenu()
	{
		using (Session s = new Session())
		{
			string show = s.Do("wait 1", "show");
			Assert.True(Session.Has(show, "StartLabel label \"Press any key to continue\""));
			Assert.True(Session.Has(show, "ProgressBar fill 1"));
			// Screen mode, cursor and music appear as consecutive lines in the dump, so the whole
			// block is matched as one string.
			Assert.Contains("screen: 800x600 windowed\ncursor: cursor\nmusic: Music0\n", show);
			show = s.Do("key Space", "wait 1", "show");
			Assert.Contains("\nMainMenuScene(Clone)\n", show);
			Assert.DoesNotContain("LoadingScene", show);
		}
	}

	[Fact]
	public void KeysBeforeTheScreensAreLoadedAreIgnoredAndFullScreenTakesTheLargestMode()
	{
		using (Session s = new Session(fullScreen: true))
		{
			// A hundredth of a second in, loading has not finished and the label still reads
			// Loading..., so the Space press below is checked to leave the loading scene in place.
			Assert.True(Session.Has(s.Do("wait 0.01", "show"), "StartLabel label \"Loading...\""));
			string show = s.Do("key Space", "wait 1", "show");
			Assert.Contains("\nLoadingScene\n", show);
			Assert.Contains("screen: 1920x1080 full screen", show);
		}
	}

	[Fact]
	public void TextsRetitleTheWindowThatHasTheProductsNameAndFillTheCaptions()
	{
		using (Session s = new Session())
		{
			string show = s.ToMenu();
			Assert.Contains("window: Match Three Adventure - 1.0\n", show);
			Assert.True(Session.Has(show, "Caption label \"Enter your name\""));
		}
		// The window here starts with a different title, and the test expects that title to stay
		// unchanged.
		using (Session s = new Session("Another window"))
			Assert.Contains("window: Another window\n", s.Do("wait 1", "show"));
		using (Session s = new Session())
		{
			// The working directory changes after the start; the game's files are still found.
			Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(s.dir, "elsewhere")).FullName);
			Assert.Contains("window: Match Three Adventure - 1.0\n", s.ToMenu("Ann"));
			Assert.Equal(200, GameObject.Find("Logo").GetComponent<LogoImageButton>().normal.width);
			s.Do("click Logo", "quit");
			// Two addresses are expected in order: the site from the logo click, then the play
			// address opened on quit.
			Assert.Equal(new[] { "https://example.com/", "https://example.com/play" }, s.Browser(2));
		}
	}

	[Fact]
	public void IniFileReadsAFileItDidNotWriteAndReadsBackWhatItWrote()
	{
		using (Session s = new Session())
		{
			// The section and key differ in case from the later lookups, and the value is padded
			// with spaces, so the reads check case-insensitive matching and trimming.
			File.WriteAllText("some.ini", "[Other]\nKey=no\n[Section]\n  key =  a value  \n");
			IniFile ini = new IniFile(Path.GetFullPath("some.ini"));
			Assert.Equal("a value", ini.IniReadValue("section", "KEY"));
			// A key that is missing reads back as an empty string.
			Assert.Equal("", ini.IniReadValue("Section", "Missing"));
			ini.IniWriteValue("Section", "Key", "new");
			ini.IniWriteValue("Added", "Name", "value");
			Assert.Equal("new", ini.IniReadValue("Section", "Key"));
			Assert.Equal("no", ini.IniReadValue("Other", "Key"));
			Assert.Equal("value", ini.IniReadValue("Added", "Name"));
			// new.ini does not exist yet, so the first write is expected to create it.
			IniFile created = new IniFile(Path.GetFullPath("new.ini"));
			created.IniWriteValue("S", "K", "V");
			Assert.Equal("V", created.IniReadValue("S", "K"));
		}
	}

	[Fact]
	public void TypingCheatTogglesCheatsOn()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			Assert.True(Session.Has(s.Do("type cheat", "show"), "cheatText text \"Cheats ON\""));
			// xcheat contains cheat again, so typing it toggles cheats back off and clears the
			// text.
			Assert.True(Session.Has(s.Do("type xcheat", "show"), "cheatText text \"\""));
		}
	}

	[Fact]
	public void ExitFadesToBlackQuitsAndOpensThePlayAddress()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			s.Do("click ExitButton", "click ExitYesButton", "wait 0.2");
			// At 0.2 seconds the fade is still running, and another 0.5 seconds is needed before
			// quit turns true.
			Assert.False(s.game.quit);
			s.Do("wait 0.5");
			Assert.True(s.game.quit);
			Assert.Equal(new[] { "https://example.com/play" }, s.Browser(1));
		}
	}

	[Fact]
	public void QuitOpensOnlyAnHttpAddress()
	{
		// The prepare step writes a play.url holding an ftp address into the session directory
		// before the game starts.
		using (Session s = new Session(prepare: dir => File.WriteAllText(Path.Combine(dir, "play.url"), "ftp://example.com/\n")))
		{
			s.Do("wait 1", "quit");
			// The pause gives any browser launch time to write browser.log before the check that
			// none was written.
			Thread.Sleep(500);
			Assert.False(File.Exists(Path.Combine(s.dir, "browser.log")));
		}
	}

	[Fact]
	public void LogoShowsTheLogoImagesSwapsThemOnHoverAndOpensTheWebsite()
	{
		using (Session s = new Session())
		{
			s.ToMenu("Ann");
			LogoImageButton logo = GameObject.Find("Logo").GetComponent<LogoImageButton>();
			Assert.Equal(200, logo.normal.width);
			Assert.Equal(100, logo.hover.height);
			Assert.True(logo.normal.gameObject.activeSelf && !logo.hover.gameObject.activeSelf);
			s.Do("hover Logo on");
			// Hovering hides the normal image and shows the hover image; hover off restores the
			// normal one.
			Assert.True(!logo.normal.gameObject.activeSelf && logo.hover.gameObject.activeSelf);
			s.Do("hover Logo off", "click Logo");
			Assert.True(logo.normal.gameObject.activeSelf);
			Assert.Equal(new[] { "https://example.com/" }, s.Browser(1));
		}
	}
}
