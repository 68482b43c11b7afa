/*
 * Keeps player profiles, settings, tutorial flags and bonus counts in one XML file. Load reads the
 * file afresh on each call, and every writing method saves the whole document back, so no state is
 * kept in memory between calls. Players are player elements under the root, each holding progress
 * attributes for two modes, a trophies child and a bonuses child. Lookups go through
 * ListedPlayers, and FindPlayer or ActivePlayer take the first match. Trophy flags move between
 * XML attributes and PlayerData fields by reflection on the shared names in m_TrophyNames.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// One player's saved progress and trophies: a_ fields for timed (Adventure) play, r_ fields for
/// relaxed play.
/// </summary>
public class PlayerData
{
	/// <summary>
	/// Every lookup by name compares this with exact, case-sensitive string equality.
	/// </summary>
	public string name;
	public int a_maxLevel;
	public int a_maxChapter;
	public int a_currentLevel;
	public int a_currentChapter;
	public int a_Score;
	public int r_maxLevel;
	public int r_maxChapter;
	public int r_currentLevel;
	public int r_currentChapter;
	public int r_Score;

	/// <summary>
	/// Each trophy field's name must equal the matching XmlConstants.Trophy value, because
	/// ReadPlayer and SetActivePlayerData reach these fields by reflection with that string.
	/// GetField gives null for a name that has no field.
	/// </summary>
	public bool FiveTimesTothem;
	public bool Points250k;
	public bool Points500k;
	public bool Points1kk;
	public bool FinishedGame;
	public bool ThreeTimesOneColor;
	public bool FiveTimesOneColor;
	public bool Combo10PerMove;
	public bool Combo15PerMove;
	public bool AllGadgetsActive;
	public bool Left10s;
}

public class SettingsData
{
	/// <summary>
	/// Load writes TRUE for this setting into a new file, which matches this default.
	/// </summary>
	public bool NiceCursor = true;
}

/// <summary>
/// Bonus counts keyed by mode tag and bonus name, e.g. "a_Axe".
/// </summary>
public class BonusesData
{
	public Dictionary<string, int> counts = new Dictionary<string, int>();
}

/// <summary>
/// The attributes of the TutorialsNode element.
/// </summary>
public class TutorialsData
{
	public Dictionary<string, string> values = new Dictionary<string, string>();
}

/// <summary>
/// Keeps every profile in Profiles.xml in the working directory, laid out by XmlConstants. A
/// deleted player is only marked IsDeleted, and is in no list and no check.
/// </summary>
public class UserProfiles
{
	const string m_FileName = "Profiles.xml";

	/// <summary>
	/// AddNewUser writes each of these eight names twice, once behind each mode tag, giving 16
	/// bonus attributes.
	/// </summary>
	static readonly string[] m_BonusNames =
	{
		XmlConstants.Bonuses.Axe, XmlConstants.Bonuses.Time, XmlConstants.Bonuses.Brush, XmlConstants.Bonuses.TNT,
		XmlConstants.Bonuses.Rocket, XmlConstants.Bonuses.Bomb, XmlConstants.Bonuses.Shuffle, XmlConstants.Bonuses.Metheor,
	};

	/// <summary>
	/// These eleven strings serve both as attribute names on the trophies element and as PlayerData
	/// field names.
	/// </summary>
	static readonly string[] m_TrophyNames =
	{
		XmlConstants.Trophy.FiveTimesTothem, XmlConstants.Trophy.Points250k, XmlConstants.Trophy.Points500k,
		XmlConstants.Trophy.Points1kk, XmlConstants.Trophy.FinishedGame, XmlConstants.Trophy.ThreeTimesOneColor,
		XmlConstants.Trophy.FiveTimesOneColor, XmlConstants.Trophy.Combo10PerMove, XmlConstants.Trophy.Combo15PerMove,
		XmlConstants.Trophy.AllGadgetsActive, XmlConstants.Trophy.Left10s,
	};

	/// <summary>
	/// A missing file reads as no profiles and default settings.
	/// </summary>
	static XmlDocument Load()
	{
		// Each call starts from the file on disk, so edits to a returned document are lost unless
		// that document is saved.
		XmlDocument doc = new XmlDocument();
		if (File.Exists(m_FileName))
		{
			doc.Load(m_FileName);
			return doc;
		}
		// The built document is not saved here; it reaches disk only when a writing method calls
		// doc.Save.
		XmlElement root = doc.CreateElement(XmlConstants.RootProfilesNode);
		doc.AppendChild(root);
		XmlElement settings = doc.CreateElement(XmlConstants.Settings.SettingsXmlNodeName);
		settings.SetAttribute(XmlConstants.Settings.NiceCursor, XmlConstants.TRUE);
		root.AppendChild(settings);
		root.AppendChild(doc.CreateElement(XmlConstants.Tutorials.TutorialsNodeName));
		return doc;
	}

	static XmlElement Child(XmlElement parent, string name)
	{
		// SelectSingleNode treats name as a relative XPath, giving the first child element of that
		// name, or null when there is none.
		return (XmlElement)parent.SelectSingleNode(name);
	}

	static List<XmlElement> ListedPlayers(XmlDocument doc)
	{
		List<XmlElement> players = new List<XmlElement>();
		// A player without an IsDeleted attribute gets an empty string from GetAttribute, so it
		// counts as listed.
		foreach (XmlElement player in doc.DocumentElement.SelectNodes(XmlConstants.Player.PlayerXmlNodeName))
			if (player.GetAttribute(XmlConstants.Player.IsDeleted) != XmlConstants.TRUE)
				players.Add(player);
		return players;
	}

	static XmlElement FindPlayer(XmlDocument doc, string name)
	{
		// Deleted players are skipped, so a deleted name can be added again. With two listed
		// players of one name, the first in document order wins.
		return ListedPlayers(doc).Find(p => p.GetAttribute(XmlConstants.Player.Name) == name);
	}

	static XmlElement ActivePlayer(XmlDocument doc)
	{
		return ListedPlayers(doc).Find(p => p.GetAttribute(XmlConstants.Player.Active) == XmlConstants.TRUE);
	}

	static int Number(XmlElement e, string attribute)
	{
		int value;
		// TryParse leaves value at 0 when the attribute is missing or not a number, so such fields
		// read as 0.
		int.TryParse(e.GetAttribute(attribute), out value);
		return value;
	}

	static PlayerData ReadPlayer(XmlElement p)
	{
		PlayerData data = new PlayerData();
		data.name = p.GetAttribute(XmlConstants.Player.Name);
		data.a_maxLevel = Number(p, XmlConstants.Player.AdventureMaxLevel);
		data.a_maxChapter = Number(p, XmlConstants.Player.AdventureMaxChapter);
		data.a_currentLevel = Number(p, XmlConstants.Player.AdventureCurrentLevel);
		data.a_currentChapter = Number(p, XmlConstants.Player.AdventureCurrentChapter);
		data.a_Score = Number(p, XmlConstants.Player.AdventureScore);
		data.r_maxLevel = Number(p, XmlConstants.Player.RelaxMaxLevel);
		data.r_maxChapter = Number(p, XmlConstants.Player.RelaxMaxChapter);
		data.r_currentLevel = Number(p, XmlConstants.Player.RelaxCurrentLevel);
		data.r_currentChapter = Number(p, XmlConstants.Player.RelaxCurrentChapter);
		data.r_Score = Number(p, XmlConstants.Player.RelaxScore);
		// This expects the trophies child that AddNewUser creates; a null here would make
		// GetAttribute below throw.
		XmlElement trophies = Child(p, XmlConstants.Trophy.TrophyXmlNodeName);
		foreach (string trophy in m_TrophyNames)
			typeof(PlayerData).GetField(trophy).SetValue(data, trophies.GetAttribute(trophy) == XmlConstants.TRUE);
		return data;
	}

	static void WriteProgress(XmlElement p, bool timed, int maxLevel, int maxChapter, int currentLevel, int currentChapter, int score)
	{
		// timed picks the Adventure attributes, otherwise the Relax ones. The other mode's five
		// values are left as they are.
		p.SetAttribute(timed ? XmlConstants.Player.AdventureMaxLevel : XmlConstants.Player.RelaxMaxLevel, maxLevel.ToString());
		p.SetAttribute(timed ? XmlConstants.Player.AdventureMaxChapter : XmlConstants.Player.RelaxMaxChapter, maxChapter.ToString());
		p.SetAttribute(timed ? XmlConstants.Player.AdventureCurrentLevel : XmlConstants.Player.RelaxCurrentLevel, currentLevel.ToString());
		p.SetAttribute(timed ? XmlConstants.Player.AdventureCurrentChapter : XmlConstants.Player.RelaxCurrentChapter, currentChapter.ToString());
		p.SetAttribute(timed ? XmlConstants.Player.AdventureScore : XmlConstants.Player.RelaxScore, score.ToString());
	}

	/// <summary>
	/// Every listed player's data, in the order they were added.
	/// </summary>
	public static List<PlayerData> GetPlayersData()
	{
		// Adding order holds because AddNewUser inserts each player before the tutorials element,
		// which follows every earlier player.
		return ListedPlayers(Load()).ConvertAll(ReadPlayer);
	}

	public static List<string> GetPlayersList()
	{
		return GetPlayersData().ConvertAll(p => p.name);
	}

	/// <summary>
	/// Null when no player is active.
	/// </summary>
	public static PlayerData GetActivePlayerData()
	{
		XmlElement active = ActivePlayer(Load());
		return active == null ? null : ReadPlayer(active);
	}

	/// <summary>
	/// Stores MainGameController's progress and score under the given mode, and its player's
	/// trophies.
	/// </summary>
	public static void SetActivePlayerData(string name, bool timed)
	{
		XmlDocument doc = Load();
		// A deleted or absent name gives null here, and the writes below then throw.
		XmlElement p = FindPlayer(doc, name);
		MainGameController game = MainGameController.Instance;
		WriteProgress(p, timed, game.maxLevel, game.maxChapter, game.currentLevel, game.currentChapter, game.score);
		// Without a player object, the trophies already in the file are kept. Bonuses are never
		// written by this method.
		if (game.player != null)
		{
			XmlElement trophies = Child(p, XmlConstants.Trophy.TrophyXmlNodeName);
			foreach (string trophy in m_TrophyNames)
				trophies.SetAttribute(trophy, (bool)typeof(PlayerData).GetField(trophy).GetValue(game.player) ? XmlConstants.TRUE : XmlConstants.FALSE);
		}
		doc.Save(m_FileName);
	}

	public static void DeletePlayer(string name)
	{
		XmlDocument doc = Load();
		XmlElement p = FindPlayer(doc, name);
		// The element stays in the file with its progress; only the flags change. If it was the
		// active player, no player is active afterwards and GetActivePlayerData returns null.
		p.SetAttribute(XmlConstants.Player.IsDeleted, XmlConstants.TRUE);
		p.SetAttribute(XmlConstants.Player.Active, XmlConstants.FALSE);
		doc.Save(m_FileName);
	}

	public static TutorialsData GetTutorialsData()
	{
		TutorialsData data = new TutorialsData();
		foreach (XmlAttribute a in Child(Load().DocumentElement, XmlConstants.Tutorials.TutorialsNodeName).Attributes)
			data.values[a.Name] = a.Value;
		return data;
	}

	public bool IsEmpty()
	{
		// Players marked deleted don't count, so a file holding only deleted players reads as
		// empty.
		return ListedPlayers(Load()).Count == 0;
	}

	/// <summary>
	/// True when no listed player has this name.
	/// </summary>
	public bool CheckForDoubles(string name)
	{
		// Only listed players are compared, so the name of a deleted player reads as free.
		return FindPlayer(Load(), name) == null;
	}

	/// <summary>
	/// Adds a player with no progress and makes it the active one.
	/// </summary>
	public void AddNewUser(string name)
	{
		XmlDocument doc = Load();
		XmlElement p = doc.CreateElement(XmlConstants.Player.PlayerXmlNodeName);
		p.SetAttribute(XmlConstants.Player.Name, name);
		p.SetAttribute(XmlConstants.Player.IsDeleted, XmlConstants.FALSE);
		WriteProgress(p, true, 0, 0, 0, 0, 0);
		WriteProgress(p, false, 0, 0, 0, 0, 0);
		XmlElement trophies = doc.CreateElement(XmlConstants.Trophy.TrophyXmlNodeName);
		foreach (string trophy in m_TrophyNames)
			trophies.SetAttribute(trophy, XmlConstants.FALSE);
		p.AppendChild(trophies);
		XmlElement bonuses = doc.CreateElement(XmlConstants.Bonuses.BonusesXmlNodeName);
		foreach (string bonus in m_BonusNames)
		{
			// Each key is the mode tag followed by the bonus name, the same form that
			// GetBonusesData returns as its dictionary keys.
			bonuses.SetAttribute(XmlConstants.Bonuses.AdventureTag + bonus, "0");
			bonuses.SetAttribute(XmlConstants.Bonuses.RelaxationTag + bonus, "0");
		}
		p.AppendChild(bonuses);
		// InsertBefore with a null reference appends at the end, so a file without a tutorials
		// element still gets the player.
		doc.DocumentElement.InsertBefore(p, Child(doc.DocumentElement, XmlConstants.Tutorials.TutorialsNodeName));
		// This runs after the insert so that the new element is among the listed players it marks;
		// every other listed player is set inactive.
		MarkActive(doc, name);
		doc.Save(m_FileName);
	}

	static void MarkActive(XmlDocument doc, string name)
	{
		foreach (XmlElement p in ListedPlayers(doc))
			p.SetAttribute(XmlConstants.Player.Active, p.GetAttribute(XmlConstants.Player.Name) == name ? XmlConstants.TRUE : XmlConstants.FALSE);
	}

	public void SetActivePlayer(string name)
	{
		XmlDocument doc = Load();
		MarkActive(doc, name);
		doc.Save(m_FileName);
	}

	/// <summary>
	/// Zeroes the progress and score of the given mode only.
	/// </summary>
	public void PlayerBeginsNewGameData(string name, bool timed)
	{
		XmlDocument doc = Load();
		// Trophies, bonuses and the other mode's progress stay as stored.
		WriteProgress(FindPlayer(doc, name), timed, 0, 0, 0, 0, 0);
		doc.Save(m_FileName);
	}

	public SettingsData GetSettingsData()
	{
		SettingsData data = new SettingsData();
		// Only the exact TRUE text gives true; a missing attribute gives false, not the
		// SettingsData default.
		data.NiceCursor = Child(Load().DocumentElement, XmlConstants.Settings.SettingsXmlNodeName).GetAttribute(XmlConstants.Settings.NiceCursor) == XmlConstants.TRUE;
		return data;
	}

	public void SetSettingsData(SettingsData data)
	{
		XmlDocument doc = Load();
		Child(doc.DocumentElement, XmlConstants.Settings.SettingsXmlNodeName).SetAttribute(XmlConstants.Settings.NiceCursor, data.NiceCursor ? XmlConstants.TRUE : XmlConstants.FALSE);
		doc.Save(m_FileName);
	}

	/// <summary>
	/// The active player's bonus counts of both modes.
	/// </summary>
	public BonusesData GetBonusesData()
	{
		BonusesData data = new BonusesData();
		// This needs an active player with a bonuses element; with none, Child gets a null parent
		// and throws. int.Parse also throws on a value that isn't an integer, unlike Number.
		foreach (XmlAttribute a in Child(ActivePlayer(Load()), XmlConstants.Bonuses.BonusesXmlNodeName).Attributes)
			data.counts[a.Name] = int.Parse(a.Value);
		return data;
	}

	public void SetBonusesData(BonusesData data)
	{
		XmlDocument doc = Load();
		XmlElement bonuses = Child(ActivePlayer(doc), XmlConstants.Bonuses.BonusesXmlNodeName);
		// Only keys present in data are written. Attributes not in data keep their values, and new
		// keys become new attributes.
		foreach (KeyValuePair<string, int> count in data.counts)
			bonuses.SetAttribute(count.Key, count.Value.ToString());
		doc.Save(m_FileName);
	}
}
