using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Player;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game started the README's way, in a fresh copy of game/ in a temporary folder, with the
/// window titled as the engine titles it and stubs/ first on PATH; commands run in-process.
/// </summary>
public sealed class Session : IDisposable
{
	static readonly string s_Root = FindRoot();
	static readonly string s_Home = Directory.GetCurrentDirectory();
	public readonly string dir = Directory.CreateTempSubdirectory("game").FullName;
	public readonly Game game;

	static string FindRoot()
	{
		string d = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(d, "Game.sln")))
			d = Path.GetDirectoryName(d);
		Environment.SetEnvironmentVariable("PATH", Path.Combine(d, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
		return d;
	}

	/// <summary>The title that Texts looks for: the product's name, read from src/Texts.cs.</summary>
	public static string ProductName
	{
		get { return Regex.Match(File.ReadAllText(Path.Combine(s_Root, "src", "Texts.cs")), "string project = \"(.*)\";").Groups[1].Value; }
	}

	public Session(string title = null, bool fullScreen = false, Action<string> prepare = null)
	{
		foreach (string file in Directory.GetFiles(Path.Combine(s_Root, "game"), "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(dir, Path.GetRelativePath(Path.Combine(s_Root, "game"), file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy);
		}
		File.Delete(Path.Combine(dir, "Profiles.xml"));
		File.Delete(Path.Combine(dir, "browser.log"));
		if (prepare != null)
			prepare(dir);
		Directory.SetCurrentDirectory(dir);
		game = new Game(title ?? ProductName, fullScreen);
	}

	/// <summary>Runs the command lines; returns what `show` printed last.</summary>
	public string Do(params string[] lines)
	{
		string output = string.Empty;
		foreach (string line in lines)
			output = game.Do(line) is string s && s.Length > 0 ? s : output;
		return output;
	}

	/// <summary>Loading screen, any key, the main menu.</summary>
	public string ToMenu(string player = null)
	{
		Do("wait 1", "key Space", "wait 1");
		if (player != null)
			Do("input NoPlayerInput " + player, "click NoPlayerOkButton", "wait 0.5");
		return Do("show");
	}

	/// <summary>The addresses that the browser stand-in, in the working directory, was asked to open.</summary>
	public string[] Browser(int count)
	{
		string log = Path.GetFullPath("browser.log");
		for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); i++)
			Thread.Sleep(50);
		return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
	}

	public static bool Has(string show, string line)
	{
		return show.Split('\n').Any(l => l.Trim() == line);
	}

	public void Dispose()
	{
		Directory.SetCurrentDirectory(s_Home);
		Directory.Delete(dir, true);
	}
}
