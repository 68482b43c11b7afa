/*
 * Loads every piece of in-game text from a localization file into static fields when this
 * component starts, so any script can read them as Texts.Name without holding a reference. Start
 * builds the file path from Application.dataPath, creates the shared CustomLocalization reader,
 * renames the game window through two user32 calls, then fills chapter names, chapter and level
 * stories, dialogs, menu comments, short UI strings, trophy texts and a divider and button string,
 * each looked up by section and key. The m_ instance fields are separate strings edited in the
 * Inspector; Start writes only the statics. Every static here stays null until Start has run on
 * some Texts component.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Texts and comments that appears in game.
/// </summary>
public class Texts : MonoBehaviour {
    #region Comments
    /// <summary>
    /// [Multiline] only changes how the Inspector edits the string, giving a multi-line text area;
    /// the stored value is an ordinary string.
    /// </summary>
    [Multiline]
    public string m_CommentOnExit;
    [Multiline]
    public string m_CommentOnHelp;
    [Multiline]
    public string m_CommentOnScore;
    [Multiline]
    public string m_CommentOnTrophy;
    [Multiline]
    public string m_CommentOnSettings;
    [Multiline]
    public string m_CommentOnPlayRelax;
    [Multiline]
    public string m_CommentOnPlayAdventures;
    [Multiline]
    public string m_CommentOnChoosePlayer;    
    [Multiline]
    public string m_CommentOnPlayPuzzles;

    #endregion Comments

    #region Partial Texts
    
    /// <summary>
    /// These instance strings are set per component in the Inspector and are distinct from the
    /// static fields of similar names without the m_ prefix, which Start fills from the
    /// localization file.
    /// </summary>
    public string m_Adventure;
    public string m_Relaxetion;
    public string m_ThereIsNoActivePlayer;
    public string m_HelloPlayer;
    public string m_EnterName;
    public string m_ThisNameIsAlreadyTaken;
    public string m_IncorectName;
    //---------------------------------------------    
    //---------CHAPTER 1---------
    public string m_Chapter1Name;
    /// <summary>
    /// Chapter story strings are edited as multi-line text, while the arrays below hold one story
    /// per level of the chapter.
    /// </summary>
    [Multiline]
    public string m_Chapter1Story;
    /// <summary>
    /// On an array, the Multiline attribute applies to each element, so every level story can be
    /// edited as multi-line text in the Inspector.
    /// </summary>
    [Multiline]
    public string[] m_Chapter1LevelStories;
    //---------CHAPTER 2---------
    public string m_Chapter2Name;
    [Multiline]
    public string m_Chapter2Story;
    [Multiline]
    public string[] m_Chapter2LevelStories;
    //---------CHAPTER 3---------
    public string m_Chapter3Name;
    [Multiline]
    public string m_Chapter3Story;
    [Multiline]
    public string[] m_Chapter3LevelStories;
    //---------CHAPTER 4---------
    public string m_Chapter4Name;
    [Multiline]
    public string m_Chapter4Story;
    [Multiline]
    public string[] m_Chapter4LevelStories;
    //---------CHAPTER 5---------
    public string m_Chapter5Name;
    [Multiline]
    public string m_Chapter5Story;
    [Multiline]
    public string[] m_Chapter5LevelStories;
    //---------CHAPTER 6---------
    public string m_Chapter6Name;
    [Multiline]
    public string m_Chapter6Story;
    [Multiline]
    public string[] m_Chapter6LevelStories;
    //---------CHAPTER 7---------
    public string m_Chapter7Name;
    [Multiline]
    public string m_Chapter7Story;
    [Multiline]
    public string[] m_Chapter7LevelStories;
    //---------CHAPTER 8---------
    public string m_Chapter8Name;
    [Multiline]
    public string m_Chapter8Story;
    [Multiline]
    public string[] m_Chapter8LevelStories;
    //---------CHAPTER 9---------
    public string m_Chapter9Name;
    [Multiline]
    public string m_Chapter9Story;
    [Multiline]
    public string[] m_Chapter9LevelStories;
    //-------------------------------
    public string m_DefaultTrophyNameText;
    public string m_DefaultTrophyStoryText;
    //-------------------------------
    public string m_Trophy1Name;
    [Multiline]
    public string m_Trophy1Story;
    public string m_Trophy2Name;
    [Multiline]
    public string m_Trophy2Story;
    public string m_Trophy3Name;
    [Multiline]
    public string m_Trophy3Story;
    public string m_Trophy4Name;
    [Multiline]
    public string m_Trophy4Story;
    public string m_Trophy5Name;
    [Multiline]
    public string m_Trophy5Story;
    public string m_Trophy6Name;
    [Multiline]
    public string m_Trophy6Story;
    public string m_Trophy7Name;
    [Multiline]
    public string m_Trophy7Story;
    public string m_Trophy8Name;
    [Multiline]
    public string m_Trophy8Story;
    public string m_Trophy9Name;
    [Multiline]
    public string m_Trophy9Story;
    public string m_Trophy10Name;
    [Multiline]
    public string m_Trophy10Story;
    public string m_Trophy11Name;
    [Multiline]
    public string m_Trophy11Story;
       
    public string m_Level;
    public string m_Chapter;
    public string m_LevelComplete;
    public string m_YouHaveFoundYourLostTreasures;
    public string m_YouLose;
    public string m_YouLostOneLife;
    public string m_BestScore;
    public string m_BonusLevel;
    public string m_ScoreGood;
    public string m_ScoreVeryGood;
    public string m_ScoreAwesome;

    #endregion Partial Texts

    #region textUI

    /// <summary>
    /// Static copies shared by every script; each is null until Start on a Texts component assigns
    /// it, so UI code that reads them earlier gets null. Every field in this region is assigned in
    /// Start.
    /// </summary>
    public static string CommentOnGifts;
    public static string CommentOnPlayPuzzles;
    public static string CommentOnExit;
    public static string CommentOnHelp;
    public static string CommentOnScore;
    public static string CommentOnTrophy;
    public static string CommentOnSettings;
    public static string CommentOnPlayRelax;
    public static string CommentOnPlayAdventures;
    public static string CommentOnChoosePlayer;

    public static string Adventure;
    public static string Relaxetion;
    public static string ThereIsNoActivePlayer;
    public static string HelloPlayer;
    public static string EnterName;
    public static string ThisNameIsAlreadyTaken;
    public static string IncorectName;
    //---------CHAPTER 1--------- 
    public static string Chapter1Name;
    public static string Chapter1Story;
    /// <summary>
    /// Index i holds the story of level i+1: Chapter1LevelStories[0] comes from key Level11 and [4]
    /// from Level15.
    /// </summary>
    public static string[] Chapter1LevelStories;
    //---------CHAPTER 2--------- 
    public static string Chapter2Name;
    public static string Chapter2Story;
    public static string[] Chapter2LevelStories;
    //---------CHAPTER 3--------- 
    public static string Chapter3Name;
    public static string Chapter3Story;
    public static string[] Chapter3LevelStories;
    //---------CHAPTER 4--------- 
    public static string Chapter4Name;
    public static string Chapter4Story;
    public static string[] Chapter4LevelStories;
    //---------CHAPTER 5--------- 
    public static string Chapter5Name;
    public static string Chapter5Story;
    public static string[] Chapter5LevelStories;
    //---------CHAPTER 6--------- 
    public static string Chapter6Name;
    public static string Chapter6Story;
    public static string[] Chapter6LevelStories;
    //---------CHAPTER 7--------- 
    public static string Chapter7Name;
    public static string Chapter7Story;
    public static string[] Chapter7LevelStories;
    //---------CHAPTER 8--------- 
    public static string Chapter8Name;
    public static string Chapter8Story;
    public static string[] Chapter8LevelStories;
    //---------CHAPTER 9--------- 
    public static string Chapter9Name;
    public static string Chapter9Story;
    public static string[] Chapter9LevelStories;
    //----------------------------    
    public static string DefaultTrophyNameText;
    public static string DefaultTrophyStoryText;
    //---------TROPHIES--------- 
    public static string Trophy1Name;
    public static string Trophy1Story;
    public static string Trophy2Name;
    public static string Trophy2Story;
    public static string Trophy3Name;
    public static string Trophy3Story;
    public static string Trophy4Name;
    public static string Trophy4Story;
    public static string Trophy5Name;
    public static string Trophy5Story;
    public static string Trophy6Name;
    public static string Trophy6Story;
    public static string Trophy7Name;
    public static string Trophy7Story;
    public static string Trophy8Name;
    public static string Trophy8Story;
    public static string Trophy9Name;
    public static string Trophy9Story;
    public static string Trophy10Name;
    public static string Trophy10Story;
    public static string Trophy11Name;
    public static string Trophy11Story;
    //---------------------------

    public static string Loading;
    public static string Level;
    public static string Chapter;
    public static string LevelComplete;
    public static string YouHaveFoundYourLostTreasures;
    public static string YouLose;
    public static string YouLostOneLife;
    public static string BestScore;
    public static string BonusLevel;
    public static string ScoreGood;
    public static string ScoreVeryGood;
    public static string ScoreAwesome;
    public static string ForCompletingChapter;
    public static string PressAnyKeyToContinue;
    public static string NumericalDivider;

    #endregion textUI

    /// <summary>
    /// Reader for the text file; Start replaces it each time a Texts component starts, and every
    /// static text below is read through it.
    /// </summary>
    public static CustomLocalization localization;

    /// <summary>
    /// Win32 imports used once in Start to rename the game window; user32.dll exists only on
    /// Windows, so these calls depend on running there.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool SetWindowText(IntPtr hwnd, String lpString);
    /// <summary>
    /// With a null class name, FindWindow matches any top-level window whose title equals
    /// windowName exactly, and returns a zero handle when none does.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr FindWindow(String className, String windowName);

    /// <summary>
    /// Unity calls Start once, before this component's first frame update. The order inside is
    /// fixed: the localization object must exist before the window title and all GetValue calls
    /// that follow.
    /// </summary>
    void Start()
    {
        // The path is built from the data path, so the text file is found whatever the working
        // directory.
        localization = new CustomLocalization(System.IO.Path.GetDirectoryName(Application.dataPath) + "/DV_Data/texts.txt");

        // Version and Title both come from the BuildInfo section, so the window caption can change
        // through the text file without touching code.
        string version = localization.GetValue("BuildInfo", "Version");
        string project = "Lost Treasures of Da Vinci";
        string title = localization.GetValue("BuildInfo", "Title");
        // The lookup matches the fixed project string exactly; if the window caption differs,
        // FindWindow returns a zero handle and SetWindowText has no window to rename.
        IntPtr windowPtr = FindWindow(null, project);
        // The caption is Title, a spaced hyphen, then Version: with Title "Game" and Version "1.2"
        // the window reads "Game - 1.2".
        SetWindowText(windowPtr, title + " - " + version);
        #region Content loading  
        // -------CHAPTER 1---------
        Chapter1Name = localization.GetValue("ChaptersName", "Chapter1");
        // Each chapter's intro story uses key Level<chapter>0, and its levels use
        // Level<chapter><n> with n counting up from 1, so chapter 1 reads Level10, then Level11 to
        // Level15.
        Chapter1Story = localization.GetValue("LevelsText", "Level10");
        // The array is built fresh on every Start, so a reference another script took before a
        // later Start keeps the old texts.
        Chapter1LevelStories = new string[]{
   localization.GetValue("LevelsText", "Level11"),
   localization.GetValue("LevelsText", "Level12"),
   localization.GetValue("LevelsText", "Level13"),
   localization.GetValue("LevelsText", "Level14"),
   localization.GetValue("LevelsText", "Level15")
        };
        //---------CHAPTER 2--------- 
        Chapter2Name = localization.GetValue("ChaptersName", "Chapter2");
        // Chapter 2 has six level stories, Level21 to Level26; each chapter's array length is
        // simply the number of keys listed.
        Chapter2Story = localization.GetValue("LevelsText", "Level20");
        Chapter2LevelStories = new string[]{
   localization.GetValue("LevelsText", "Level21"),
   localization.GetValue("LevelsText", "Level22"),
   localization.GetValue("LevelsText", "Level23"),
   localization.GetValue("LevelsText", "Level24"),
   localization.GetValue("LevelsText", "Level25"),
   localization.GetValue("LevelsText", "Level26")
        };
        //---------CHAPTER 3--------- 
        Chapter3Name = localization.GetValue("ChaptersName", "Chapter3");
        Chapter3Story = localization.GetValue("LevelsText", "Level30");
        Chapter3LevelStories = new string[]{
   localization.GetValue("LevelsText", "Level31"),
   localization.GetValue("LevelsText", "Level32"),
   localization.GetValue("LevelsText", "Level33"),
   localization.GetValue("LevelsText", "Level34"),
   localization.GetValue("LevelsText", "Level35"),
   localization.GetValue("LevelsText", "Level36"),
   localization.GetValue("LevelsText", "Level37")
        };
        //---------CHAPTER 4--------- 
        Chapter4Name = localization.GetValue("ChaptersName", "Chapter4");
        // Array sizes grow by chapter: 5, 6, 7, 8, then 9 for chapters 5 to 7 and 11 for chapters
        // 8 and 9; code indexing these arrays must stay within each chapter's length.
        Chapter4Story = localization.GetValue("LevelsText", "Level40");
        Chapter4LevelStories = new string[]{
   localization.GetValue("LevelsText", "Level41"),
   localization.GetValue("LevelsText", "Level42"),
   localization.GetValue("LevelsText", "Level43"),
   localization.GetValue("LevelsText", "Level44"),
   localization.GetValue("LevelsText", "Level45"),
   localization.GetValue("LevelsText", "Level46"),
   localization.GetValue("LevelsText", "Level47"),
   localization.GetValue("LevelsText", "Level48")
        };
        //---------CHAPTER 5--------- 
        Chapter5Name = localization.GetValue("ChaptersName", "Chapter5");
        Chapter5Story = localization.GetValue("LevelsText", "Level50");
        Chapter5LevelStories = new string[]{
   localization.GetValue("LevelsText", "Level51"),
   localization.GetValue("LevelsText", "Level52"),
   localization.GetValue("LevelsText", "Level53"),
   localization.GetValue("LevelsText", "Level54"),
   localization.GetValue("LevelsText", "Level55"),
   localization.GetValue("LevelsText", "Level56"),
   localization.GetValue("LevelsText", "Level57"),
   localization.GetValue("LevelsText", "Level58"),
   localization.GetValue("LevelsText", "Level59")
        };
        //---------CHAPTER 6--------- 
        Chapter6Name = localization.GetValue("ChaptersName", "Chapter6");
        Chapter6Story = localization.GetValue("LevelsText", "Level60");
        Chapter6LevelStories = new string[]{
   localization.GetValue("LevelsText", "Level61"),
   localization.GetValue("LevelsText", "Level62"),
   localization.GetValue("LevelsText", "Level63"),
   localization.GetValue("LevelsText", "Level64"),
   localization.GetValue("LevelsText", "Level65"),
   localization.GetValue("LevelsText", "Level66"),
   localization.GetValue("LevelsText", "Level67"),
   localization.GetValue("LevelsText", "Level68"),
   localization.GetValue("LevelsText", "Level69")
        };
        //---------CHAPTER 7--------- 
        Chapter7Name = localization.GetValue("ChaptersName", "Chapter7");
        Chapter7Story = localization.GetValue("LevelsText", "Level70");
        Chapter7LevelStories = new string[]{
   localization.GetValue("LevelsText", "Level71"),
   localization.GetValue("LevelsText", "Level72"),
   localization.GetValue("LevelsText", "Level73"),
   localization.GetValue("LevelsText", "Level74"),
   localization.GetValue("LevelsText", "Level75"),
   localization.GetValue("LevelsText", "Level76"),
   localization.GetValue("LevelsText", "Level77"),
   localization.GetValue("LevelsText", "Level78"),
   localization.GetValue("LevelsText", "Level79")
        };
        //---------CHAPTER 8--------- 
        Chapter8Name = localization.GetValue("ChaptersName", "Chapter8");
        Chapter8Story = localization.GetValue("LevelsText", "Level80");
        // From the tenth level on, the number is appended in full, so level 10 of chapter 8 is
        // Level810 and level 11 is Level811; Chapter8LevelStories[9] holds Level810.
        Chapter8LevelStories = new string[]{
   localization.GetValue("LevelsText", "Level81"),
   localization.GetValue("LevelsText", "Level82"),
   localization.GetValue("LevelsText", "Level83"),
   localization.GetValue("LevelsText", "Level84"),
   localization.GetValue("LevelsText", "Level85"),
   localization.GetValue("LevelsText", "Level86"),
   localization.GetValue("LevelsText", "Level87"),
   localization.GetValue("LevelsText", "Level88"),
   localization.GetValue("LevelsText", "Level89"),
   localization.GetValue("LevelsText", "Level810"),
   localization.GetValue("LevelsText", "Level811")
        };
        //---------CHAPTER 9--------- 
        Chapter9Name = localization.GetValue("ChaptersName", "Chapter9");
        Chapter9Story = localization.GetValue("LevelsText", "Level90");
        // Chapter 9 follows the chapter 8 pattern: Level91 to Level99, then Level910 and Level911,
        // eleven entries in total.
        Chapter9LevelStories = new string[]{
   localization.GetValue("LevelsText", "Level91"),
   localization.GetValue("LevelsText", "Level92"),
   localization.GetValue("LevelsText", "Level93"),
   localization.GetValue("LevelsText", "Level94"),
   localization.GetValue("LevelsText", "Level95"),
   localization.GetValue("LevelsText", "Level96"),
   localization.GetValue("LevelsText", "Level97"),
   localization.GetValue("LevelsText", "Level98"),
   localization.GetValue("LevelsText", "Level99"),
   localization.GetValue("LevelsText", "Level910"),
   localization.GetValue("LevelsText", "Level911")
        };
        //-------------------------
        IncorectName = localization.GetValue("Dialogs", "IncorectName");
        // EnterName reads key EnterYourName, while the other dialog fields use their own names as
        // keys.
        ThereIsNoActivePlayer = localization.GetValue("Dialogs", "ThereIsNoActivePlayer");
        EnterName = localization.GetValue("Dialogs", "EnterYourName");
        ThisNameIsAlreadyTaken = localization.GetValue("Dialogs", "ThisNameIsAlreadyTaken");
        // The Comments section fills the static comment strings, including CommentOnGifts, which
        // has no matching instance field above.
        CommentOnPlayPuzzles = localization.GetValue("Comments", "OnPlayPuzzles");
        CommentOnExit = localization.GetValue("Comments", "OnExit");
        CommentOnHelp = localization.GetValue("Comments", "OnHelp");
        CommentOnScore = localization.GetValue("Comments", "OnScore");
        CommentOnTrophy = localization.GetValue("Comments", "OnTrophy");
        CommentOnSettings = localization.GetValue("Comments", "OnSettings");
        CommentOnPlayRelax = localization.GetValue("Comments", "OnPlayRelax");
        CommentOnPlayAdventures = localization.GetValue("Comments", "OnPlayAdventures");
        CommentOnChoosePlayer = localization.GetValue("Comments", "OnChoosePlayer");
        CommentOnGifts = localization.GetValue("Comments", "OnGifts");
        // Short UI strings are all read from the section named PartitialText, each key matching
        // its field name.
        ForCompletingChapter = localization.GetValue("PartitialText", "ForCompletingChapter");
        Loading = localization.GetValue("PartitialText", "Loading");
        Adventure = localization.GetValue("PartitialText", "Adventure");
        Relaxetion = localization.GetValue("PartitialText", "Relaxetion");
        HelloPlayer = localization.GetValue("PartitialText", "HelloPlayer");
        Level = localization.GetValue("PartitialText", "Level");
        Chapter = localization.GetValue("PartitialText", "Chapter");
        LevelComplete = localization.GetValue("PartitialText", "LevelComplete");
        YouHaveFoundYourLostTreasures = localization.GetValue("PartitialText", "YouHaveFoundYourLostTreasures");
        YouLose = localization.GetValue("PartitialText", "YouLose");
        YouLostOneLife = localization.GetValue("PartitialText", "YouLostOneLife");
        BestScore = localization.GetValue("PartitialText", "BestScore");
        BonusLevel = localization.GetValue("PartitialText", "BonusLevel");
        ScoreGood = localization.GetValue("PartitialText", "ScoreGood");
        ScoreVeryGood = localization.GetValue("PartitialText", "ScoreVeryGood");
        ScoreAwesome = localization.GetValue("PartitialText", "ScoreAwesome");

        //---------TROPHIES--------- 
        DefaultTrophyNameText = localization.GetValue("Trophies", "DefaultTrophyNameText");
        // The default trophy texts are what TrophyController puts in its labels whenever no trophy
        // is hovered, including right after it is enabled.
        DefaultTrophyStoryText = localization.GetValue("Trophies", "DefaultTrophyStoryText"); 
        //-------------------------------
        Trophy1Name = localization.GetValue("Trophies", "Trophy1Name"); 
        // Trophy keys follow Trophy<N>Name and Trophy<N>Story for N from 1 to 11.
        Trophy1Story = localization.GetValue("Trophies", "Trophy1Story");
        Trophy2Name = localization.GetValue("Trophies", "Trophy2Name");
        Trophy2Story = localization.GetValue("Trophies", "Trophy2Story"); 
        Trophy3Name = localization.GetValue("Trophies", "Trophy3Name"); 
        Trophy3Story = localization.GetValue("Trophies", "Trophy3Story"); 
        Trophy4Name = localization.GetValue("Trophies", "Trophy4Name"); 
        Trophy4Story = localization.GetValue("Trophies", "Trophy4Story"); 
        Trophy5Name = localization.GetValue("Trophies", "Trophy5Name"); 
        Trophy5Story = localization.GetValue("Trophies", "Trophy5Story"); 
        Trophy6Name = localization.GetValue("Trophies", "Trophy6Name"); 
        Trophy6Story = localization.GetValue("Trophies", "Trophy6Story"); 
        Trophy7Name = localization.GetValue("Trophies", "Trophy7Name"); 
        Trophy7Story = localization.GetValue("Trophies", "Trophy7Story"); 
        Trophy8Name = localization.GetValue("Trophies", "Trophy8Name"); 
        Trophy8Story = localization.GetValue("Trophies", "Trophy8Story"); 
        Trophy9Name = localization.GetValue("Trophies", "Trophy9Name"); 
        Trophy9Story = localization.GetValue("Trophies", "Trophy9Story"); 
        Trophy10Name = localization.GetValue("Trophies", "Trophy10Name"); 
        Trophy10Story = localization.GetValue("Trophies", "Trophy10Story"); 
        Trophy11Name = localization.GetValue("Trophies", "Trophy11Name"); 
        Trophy11Story = localization.GetValue("Trophies", "Trophy11Story"); 
        //--------------------------------
        NumericalDivider = localization.GetValue("Dividers", "Numerical");
        // These last two come from the Dividers and Buttons sections, which hold no other keys
        // read here.
        PressAnyKeyToContinue = localization.GetValue("Buttons", "PressAnyKeyToContinue");
        #endregion Content loading          
    }
}
