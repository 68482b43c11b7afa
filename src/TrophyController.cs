/*
 * Drives the trophy screen both in the trophy room and in the middle of a game. When the object is
 * enabled it loads the active player, lights each earned trophy button, and, inside the game,
 * moves the backgrounds of trophies listed in the LevelController's stack; when disabled it
 * switches all buttons off. Hovering calls ShowDescription, which writes a name and story taken
 * from the Texts statics, and ShowDefaultDescription restores the default pair. GoToMainMenu
 * leaves the screen, resuming the game or returning to the main menu depending on which scene is
 * active.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// controll the activation of trophies
/// also showing trophies description for trophyroom
/// </summary>
public class TrophyController : MonoBehaviour {
 
    /// <summary>
    /// The eleven trophy buttons are declared in the same order as the stack numbers 0 to 10 and as
    /// Trophy1 to Trophy11 in Texts, so FiveTimesTothem is 0 and Trophy1, and Left10s is 10 and
    /// Trophy11.
    /// </summary>
    public TrophyImageButton FiveTimesTothem;
    public TrophyImageButton Points250k;
    public TrophyImageButton Points500k;
    public TrophyImageButton Points1kk;
    public TrophyImageButton FinishedGame;
    public TrophyImageButton ThreeTimesOneColor;
    public TrophyImageButton FiveTimesOneColor;
    public TrophyImageButton Combo10PerMove;
    public TrophyImageButton Combo15PerMove;
    public TrophyImageButton AllGadgetsActive;
    public TrophyImageButton Left10s;

    public string[] t_name; //list with trophies names
    public string[] t_description; //list with trophies description
    public string defaultNameText;
    public string defaultDescriptionText;
    public UILabel nameLabel; // name of the trophy is visible when user cursor hover above trophy icon
    public UILabel descriptionLabel; // description of the trophy is visible when user cursor hover above trophy icon

    /// <summary>
    /// Holds the same list object as LevelController.TrophyRoomStack, not a copy, so changes made
    /// there show here too.
    /// </summary>
    private List<int> stackList; //check if this trophies are used in games with lastly trophies
    /// <summary>
    /// Reloaded on every enable and read only by the trophy-room branch of ActivateTrophies.
    /// </summary>
    private PlayerData activePlayer; //actual player data file
    private UserProfiles m_UserProfile;

    /// <summary>
    /// deactivate all trophies, to prevent bad trophies showing effect (standar for nGUI OnCLick())
    /// </summary>
    void OnDisable() {
        // Every button is switched off so that the next enable starts blank and shows only what
        // ActivateTrophies turns back on for the current player.
        ThreeTimesOneColor.isEnabled = false;
        FiveTimesOneColor.isEnabled = false;
        FiveTimesTothem.isEnabled = false;
        Points250k.isEnabled = false;
        Points500k.isEnabled = false;
        Points1kk.isEnabled = false;
        Combo10PerMove.isEnabled = false;
        Combo15PerMove.isEnabled = false;
        Left10s.isEnabled = false;
        AllGadgetsActive.isEnabled = false;
        FinishedGame.isEnabled = false;
    }

    /// <summary>
    /// activate trophies that is earned
    /// </summary>
    void OnEnable() {
        // The player must be loaded before ActivateTrophies, whose trophy-room branch reads it;
        // ShowDefaultDescription then clears any text left from the last hover.
        activePlayer = UserProfiles.GetActivePlayerData();        
        ActivateTrophies();
        ShowDefaultDescription();
    }
    
    /// <summary>
    /// Loade game or main menu after trophy is shown
    /// </summary>
    public void GoToMainMenu() {
        // In-game, LevelController is told to continue before the game is loaded again; elsewhere
        // the screen returns to the main menu. GameObject.Find needs an active object named
        // exactly LevelController, or the chained GetComponent call fails on null.
        if (MainGameController.Instance.PlayGameScene.activeSelf) {
            GameObject.Find("LevelController").GetComponent<LevelController>().ContinueAfterTrophyScene();
            MainGameController.Instance.LoadGame();   
        } else {
            MainGameController.Instance.LoadMainMenu();
        }
    }

    /// <summary>
    /// activate trophies that is earned
    /// </summary>
    void ActivateTrophies() {
        // Outside the game scene the earned flags come from the stored profile of the active
        // player; inside it they come from MainGameController.Instance.player instead.
        if (!MainGameController.Instance.PlayGameScene.activeSelf) {
            //logic if we are in trophy room
                ThreeTimesOneColor.isEnabled = activePlayer.ThreeTimesOneColor;
                FiveTimesOneColor.isEnabled = activePlayer.FiveTimesOneColor;
                FiveTimesTothem.isEnabled = activePlayer.FiveTimesTothem;
                Points250k.isEnabled = activePlayer.Points250k;
                Points500k.isEnabled = activePlayer.Points500k;
                Points1kk.isEnabled = activePlayer.Points1kk;
                Combo10PerMove.isEnabled = activePlayer.Combo10PerMove;
                Combo15PerMove.isEnabled = activePlayer.Combo15PerMove;
                Left10s.isEnabled = activePlayer.Left10s;
                AllGadgetsActive.isEnabled = activePlayer.AllGadgetsActive;
                FinishedGame.isEnabled = activePlayer.FinishedGame;              
        } else { 
            //logic if we are in game
                ThreeTimesOneColor.isEnabled = MainGameController.Instance.player.ThreeTimesOneColor;
                FiveTimesOneColor.isEnabled = MainGameController.Instance.player.FiveTimesOneColor;
                FiveTimesTothem.isEnabled = MainGameController.Instance.player.FiveTimesTothem;
                Points250k.isEnabled = MainGameController.Instance.player.Points250k;
                Points500k.isEnabled = MainGameController.Instance.player.Points500k;
                Points1kk.isEnabled = MainGameController.Instance.player.Points1kk;
                Combo10PerMove.isEnabled = MainGameController.Instance.player.Combo10PerMove;
                Combo15PerMove.isEnabled = MainGameController.Instance.player.Combo15PerMove;
                Left10s.isEnabled = MainGameController.Instance.player.Left10s;
                AllGadgetsActive.isEnabled = MainGameController.Instance.player.AllGadgetsActive;
                FinishedGame.isEnabled = MainGameController.Instance.player.FinishedGame;

                // Each number in the stack selects one trophy, 0 to 10 in field order, and moves
                // the TrophyBackground on that button's first child; a stack of [2, 7] moves the
                // Points500k and Combo10PerMove backgrounds. Numbers outside 0 to 10 match no case
                // and are skipped, and a repeated number moves the same background again.
                stackList = GameObject.Find("LevelController").GetComponent<LevelController>().TrophyRoomStack;
                foreach (int num in stackList) {
                    switch (num) {
                        case 0:
                            FiveTimesTothem.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                        case 1:
                            Points250k.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                        case 2:
                            Points500k.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                        case 3:
                            Points1kk.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                        case 4:
                            FinishedGame.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                        case 5:
                            ThreeTimesOneColor.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                        case 6:
                            FiveTimesOneColor.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                        case 7:
                            Combo10PerMove.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                        case 8:
                            Combo15PerMove.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                        case 9:
                            AllGadgetsActive.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                        case 10:
                            Left10s.transform.GetChild(0).GetComponent<TrophyBackground>().MoveToTrophyPosition();
                            break;
                    }
                }
        }
    }

    /// <summary>
    /// when no trophies is earned show text that says that info
    /// </summary>
    public void ShowDefaultDescription() {
        // Both texts are Texts statics, so they are null until a Texts component has run Start.
        nameLabel.text = Texts.DefaultTrophyNameText;
        descriptionLabel.text = Texts.DefaultTrophyStoryText;
    }

    /// <summary>
    /// Show description text of the trophy,
    ///  when user cursor hover above trophy icon
    /// </summary>
    /// <param name="trophy"></param>
    public void ShowDescription(TrophyHover.TrophyType trophy) {
        // Each trophy type maps to the Texts pair numbered one above its stack position, so
        // Points250k shows Trophy2 and Left10s shows Trophy11; a type with no case leaves both
        // labels unchanged.
        switch (trophy) {
            case TrophyHover.TrophyType.FiveTimesTothem:                
                nameLabel.text = Texts.Trophy1Name;
                descriptionLabel.text = Texts.Trophy1Story;
                break;
            case TrophyHover.TrophyType.Points250k:                
                nameLabel.text = Texts.Trophy2Name;
                descriptionLabel.text = Texts.Trophy2Story;
                break;
            case TrophyHover.TrophyType.Points500k:                
                nameLabel.text = Texts.Trophy3Name;
                descriptionLabel.text = Texts.Trophy3Story;
                break;
            case TrophyHover.TrophyType.Points1kk:                
                nameLabel.text = Texts.Trophy4Name;
                descriptionLabel.text = Texts.Trophy4Story;
                break;
            case TrophyHover.TrophyType.FinishedGame:                
                nameLabel.text = Texts.Trophy5Name;
                descriptionLabel.text = Texts.Trophy5Story;
                break;
            case TrophyHover.TrophyType.ThreeTimesOneColor:                
                nameLabel.text = Texts.Trophy6Name;
                descriptionLabel.text = Texts.Trophy6Story;
                break;
            case TrophyHover.TrophyType.FiveTimesOneColor:                
                nameLabel.text = Texts.Trophy7Name;
                descriptionLabel.text = Texts.Trophy7Story;
                break;
            case TrophyHover.TrophyType.Combo10PerMove:                
                nameLabel.text = Texts.Trophy8Name;
                descriptionLabel.text = Texts.Trophy8Story;
                break;
            case TrophyHover.TrophyType.Combo15PerMove:                
                nameLabel.text = Texts.Trophy9Name;
                descriptionLabel.text = Texts.Trophy9Story;
                break;
            case TrophyHover.TrophyType.AllGadgetsActive:                
                nameLabel.text = Texts.Trophy10Name;
                descriptionLabel.text = Texts.Trophy10Story;
                break;
            case TrophyHover.TrophyType.Left10s:                
                nameLabel.text = Texts.Trophy11Name;
                descriptionLabel.text = Texts.Trophy11Story;
                break;
        }
    }
}
