/*
 * Holds the XML element and attribute names used for stored game data, grouped into nested classes
 * by node: profiles, scores, level times, trophies, settings, players, bonuses, relax level scores
 * and tutorials. The three root node names sit at the top level. Each nested class starts with, or
 * contains, the name of its element, and the remaining fields name the entries kept under that
 * element. All values are static string fields read by name. Changing one alters the name that
 * every reader and writer uses, so data saved under the old name would no longer match.
 */
using UnityEngine;

public class XmlConstants : MonoBehaviour
{
    public static string RootProfilesNode = "Profiles";

    public static string RootScoresNode = "Scores";

    public static string RootTimeXmlNode = "LevelTime";

    /// <summary>
    /// Booleans are written as the strings "1" and "0" rather than "true" or "false".
    /// </summary>
    public static string TRUE = "1";

    public static string FALSE = "0";

    // Trophy node and attributes
    public class Trophy
    {
        /// <summary>
        /// The trophy names cover repeated single-colour feats, score thresholds, per-move combos,
        /// finishing with time left, having all gadgets active, and finishing the game.
        /// </summary>
        public static string TrophyXmlNodeName = "Trophy";

        public static string ThreeTimesOneColor = "ThreeTimesOneColor";

        public static string FiveTimesOneColor = "FiveTimesOneColor";

        public static string FiveTimesTothem = "FiveTimesTothem";

        public static string Points250k = "Points250k";

        public static string Points500k = "Points500k";

        public static string Points1kk = "Points1kk";

        public static string Combo10PerMove = "Combo10PerMove";

        public static string Combo15PerMove = "Combo15PerMove";

        public static string Left10s = "Left10s";

        public static string AllGadgetsActive = "AllGadgetsActive";

        public static string FinishedGame = "FinishedGame";
    }

    // Settings node and attributes
    public class Settings
    {
        public static string SettingsXmlNodeName = "Settings";

        public static string MusicVolume = "MusicVolume";

        public static string SoundVolume = "SoundVolume";

        public static string NaturalSoundVolume = "NaturalSoundVolume";

        public static string NiceCursor = "NiceCursor";

        public static string ShowHint = "ShowHint";
    }

    // Player node and attributes                 
    public class Player
    {
        public static string PlayerXmlNodeName = "Player";

        public static string Active = "Active";

        public static string Name = "Name";

        /// <summary>
        /// Player entries come in two parallel sets, prefixed Relax and Adventure. Each set holds a
        /// score, the current level, chapter and level name, and the maximum level and chapter.
        /// </summary>
        public static string RelaxScore = "RelaxScore";

        public static string RelaxCurrentLevel = "RelaxCurrentLevel";

        public static string RelaxCurrentChapter = "RelaxCurrentChapter";

        public static string RelaxCurrentLevelName = "RelaxCurrentLevelName";

        public static string RelaxMaxLevel = "RelaxMaxLevel";

        public static string RelaxMaxChapter = "RelaxMaxChapter";

        public static string AdventureScore = "AdventureScore";

        public static string AdventureCurrentLevel = "AdventureCurrentLevel";

        public static string AdventureCurrentChapter = "AdventureCurrentChapter";

        public static string AdventureCurrentLevelName = "AdventureCurrentLevelName";

        public static string AdventureMaxLevel = "AdventureMaxLevel";

        public static string AdventureMaxChapter = "AdventureMaxChapter";
        
        public static string IsDeleted = "IsDeleted";
    }

    // Bonuses 
    public class Bonuses
    {
        /// <summary>
        /// These two prefixes match the Adventure and Relax split in Player. The eight entries
        /// after the node name are bonus names.
        /// </summary>
        public static string AdventureTag = "a_";

        public static string RelaxationTag = "r_";

        public static string BonusesXmlNodeName = "Bonuses";

        public static string Axe = "Axe";

        public static string Time = "Time";

        public static string Brush = "Brush";

        public static string TNT = "TNT";

        public static string Rocket = "Rocket";

        public static string Bomb = "Bomb";

        public static string Shuffle = "Shuffle";

        public static string Metheor = "Metheor";
    }

    /// <summary>
    /// Scores and RelaxLevelScores share the Chapter, Level and Score keys, and only Scores also
    /// names a Player.
    /// </summary>
    public class Scores
    {
        public static string ScoreXmlNodeName = "Score";

        public static string Chapter = "Chapter";

        public static string Level = "Level";

        public static string Score = "Score";

        public static string Player = "Player";
    }

    public class RelaxLevelScores
    {
        /// <summary>
        /// This class has two element names: one for the container and one for each score entry
        /// inside it.
        /// </summary>
        public static string RelaxLevelScoresXmlNodeName = "RelaxLevelScores";

        public static string RelaxScoreNodeName = "RelaxLevelScore";

        public static string Chapter = "Chapter";

        public static string Level = "Level";

        public static string Score = "Score";
    }

    public class LevelTime
    {
        /// <summary>
        /// The per-entry element here is "TimeNode", which differs from the top-level
        /// RootTimeXmlNode value "LevelTime".
        /// </summary>
        public static string TimeNodeName = "TimeNode";

        public static string Level = "Level";

        public static string Time = "Time";
    }

    public class Tutorials
    {
        /// <summary>
        /// Tutorials defines only an element name and no attribute names.
        /// </summary>
        public static string TutorialsNodeName = "TutorialsNode";
    }
}
