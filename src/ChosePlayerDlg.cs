/*
 * Runs the player-selection dialog. It rebuilds a vertical list of name buttons from the stored
 * players, highlights the active one, and lets the user create, select or delete a profile.
 * OnEnable schedules UpdateList, which destroys the old buttons and calls LoadPlayersList. The
 * create, delete and error sub-panels are opened and closed through
 * MainMenuController.ActivatePanel, which is looked up by object name on every call. SaveChanges
 * and DeleteSelected find the user's choice through the PlayerListItem component on each list
 * child.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UIPanel))]
public class ChosePlayerDlg : MonoBehaviour 
{
	public	GameObject	    m_CreateNewPlayerPanel;
	public  GameObject      m_DeletePlayerDlg;
	public  UIInput    	m_NameEdit;
	public  Transform   	playerListItemsHolder;
	public	UIButton	    playerButtonPref;
	public	MainMenuController	mmControl;
	public	GameObject	inputErrorPanel;
	public	UILabel	inputErrorLabel;
	public	UIImageButton deleteButton;
	
    /// <summary>
    /// Replaced by a fresh UserProfiles in OnEnable and AddNewPlayer. It is used for IsEmpty in
    /// CloseDlg and for SetActivePlayer when no player is active yet.
    /// </summary>
    UserProfiles m_UserProfile;
    /// <summary>
    /// Number of stored player names, refreshed on enable and after every list rebuild.
    /// </summary>
    int          listItemsCount;
    
	public void  OnEnable()
	{
		m_UserProfile = new UserProfiles();
		listItemsCount = UserProfiles.GetPlayersList().Count;
        // Invoke finds the method by its name string, so renaming UpdateList would make this call
        // do nothing without any compile error.
        Invoke("UpdateList", 0.1f);
	}

	public void UpdateList()
	{
        foreach (Transform child in playerListItemsHolder)
        {
            // Destroy takes effect at the end of the frame, so the old children are still counted
            // in childCount until then.
            UnityEngine.Object.Destroy(child.gameObject);
       	}
       	LoadPlayersList();
		listItemsCount = UserProfiles.GetPlayersList().Count;
	}
	public void  CloseDlg()
	{
        // With no profiles stored, closing sends the user to the create-player panel instead, so
        // the dialog cannot be left without a player.
        if (m_UserProfile.IsEmpty())
        {
            OpenCreateNewPlayer();
        }
        else
        {
		    GameObject.Find("MainMenuController").GetComponent<MainMenuController>().ActivatePanel(gameObject, false);
        }
	}
	
	public void  OpenCreateNewPlayer()
	{
		GameObject.Find("MainMenuController").GetComponent<MainMenuController>().ActivatePanel(m_CreateNewPlayerPanel, true);
		// Gives the name field keyboard focus as soon as the panel opens.
		m_NameEdit.selected = true;
	}

	
	public void  OpenDeletePlayerDlg()
	{
		// The delete confirmation opens only when the list holds at least one button.
		if(playerListItemsHolder.childCount > 0)
			GameObject.Find("MainMenuController").GetComponent<MainMenuController>().ActivatePanel(m_DeletePlayerDlg, true);
	}
	
	public void  AddNewPlayer()
	{
		m_UserProfile = new UserProfiles();
		// A name is accepted only if it is non-empty, differs from both placeholder texts, and
		// CheckForDoubles returns true. True is treated as "name is free", since the branch below
		// reports the name as taken when it is false.
		if(m_NameEdit.text.Length > 0 && m_NameEdit.text != Texts.EnterName && m_NameEdit.text != Texts.ThisNameIsAlreadyTaken && m_UserProfile.CheckForDoubles(m_NameEdit.text))
		{
			m_UserProfile.AddNewUser(m_NameEdit.text);
			CloseNewPlayerPanel();
			UpdateList();
			return;
		}
		else if(!m_UserProfile.CheckForDoubles(m_NameEdit.text))
		{
			//open dlg with text message
			GameObject.Find("MainMenuController").GetComponent<MainMenuController>().ActivatePanel(inputErrorPanel, true);
			inputErrorLabel.text = Texts.ThisNameIsAlreadyTaken;
		}
			
		// This check runs after the duplicate check, so if both apply, the label ends up showing
		// IncorectName.
		if(m_NameEdit.text.Length == 0 || m_NameEdit.text == Texts.EnterName)
		{
			//open dlg with text message
			GameObject.Find("MainMenuController").GetComponent<MainMenuController>().ActivatePanel(inputErrorPanel, true);
			inputErrorLabel.text = Texts.IncorectName;
		}
		// Every rejected name resets the field to the placeholder prompt.
		m_NameEdit.text = Texts.EnterName;
	}
	
	public void CloseNewPlayerPanel()
	{
		GameObject.Find("MainMenuController").GetComponent<MainMenuController>().ActivatePanel(m_CreateNewPlayerPanel, false);
		m_NameEdit.text = Texts.EnterName;
	}
	
	public  void  LoadPlayersList()
	{
        // Buttons are stacked downward from y = 220 in steps of 60. For example, three players sit
        // at 220, 160 and 100.
        float dy = 220f;
        bool isFirstPlayer = true;
        PlayerData activePlayerData = UserProfiles.GetActivePlayerData();
        List<string> activeUsersList = UserProfiles.GetPlayersList();
		foreach (string		playerName in activeUsersList)
		{
			UIButton button =  Instantiate(playerButtonPref, Vector2.zero, Quaternion.identity) as UIButton;
            button.transform.parent = playerListItemsHolder;
            button.transform.localScale = new Vector3(1,1,1);
            button.transform.localPosition = new Vector3(0, dy, 0);
            button.GetComponentInChildren<UILabel>().text = playerName;
			
            // The button whose name matches the stored active player gets the highlighted
            // background.
            if (activePlayerData != null && activePlayerData.name == playerName)
            {
                button.GetComponent<PlayerListItem>().ActivateBackGround();
            }
            else
			if (activePlayerData == null && isFirstPlayer)
            {
                button.GetComponent<PlayerListItem>().ActivateBackGround();
                m_UserProfile.SetActivePlayer(playerName);
                isFirstPlayer = false;
            }
			dy -= 60f;
		}
		// Deleting is disabled when there are no players.
		deleteButton.isEnabled = activeUsersList.Count != 0;
	}
	
	public void SaveChanges()
	{
		UserProfiles userProfile = new UserProfiles();
		for (int i = 0; i < playerListItemsHolder.childCount; i++)
		{
			// The first selected item wins. It becomes the active player, the current settings are
			// saved, and the greeting label is refreshed before closing.
			if (playerListItemsHolder.GetChild(i).GetComponent<PlayerListItem>().isSelected)
			{
				userProfile.SetActivePlayer(playerListItemsHolder.GetChild(i).GetComponent<PlayerListItem>().playersNameLabel.text);
          		m_UserProfile.SetSettingsData(MainGameController.Instance.sData);
            	mmControl.UpdateHelloLable();
				CloseDlg();
				return;
			}
		}
		
		// With nothing selected, the dialog just closes and the active player is unchanged.
		CloseDlg();
	}
	
	public void DeleteSelected()
	{
        foreach (Transform child in playerListItemsHolder)
		{
            // Only the first selected item is handled: it is removed from storage, its button is
            // destroyed, the list is rebuilt, and the confirmation panel is hidden.
            if (child.GetComponent<PlayerListItem>().isSelected)
			{
                UserProfiles.DeletePlayer(child.GetComponent<PlayerListItem>().playersNameLabel.text);
                UnityEngine.Object.Destroy(child.gameObject);
                UpdateList();
				GameObject.Find("MainMenuController").GetComponent<MainMenuController>().ActivatePanel(m_DeletePlayerDlg, false);
				return;
			}
		}
	}
}
