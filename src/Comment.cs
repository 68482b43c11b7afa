/*
 * Shows a hover tooltip. When NGUI reports the pointer over this object, the label receives the
 * Texts string chosen by m_CommentText and the tooltip object is activated. When the pointer
 * leaves, the tooltip is hidden again. Start only logs a warning when either reference is
 * unassigned.
 */
using UnityEngine;

public class Comment : MonoBehaviour {
	/// <summary>
	/// Unity stores enum fields as integers, so changing these explicit numbers would alter which
	/// text existing objects already show.
	/// </summary>
	public enum CommentText
	{
		OnExit				= 0,
		OnHelp              = 1,
		OnScore             = 2,
		OnTrophy            = 3,
		OnSettings          = 4,
		OnPlayRelax         = 5,
		OnPlayAdventures    = 6,
		OnChoosePlayer		= 7,
    }
    public  CommentText              m_CommentText;
    public  GameObject	 m_Comment;
    public  UILabel		 m_Label;
    private void Start()
    {
        if(m_Comment == null || m_Label == null)
            Debug.Log("Warning! MMComment gameobjrct is equal null ");

    }
    
    /// <summary>
    /// Any exit from hover hides the tooltip; entering hover sets the text and then shows it.
    /// </summary>
    private void OnHover(bool isOver)
    {
        if (isOver)
        {
            ShowComment();
        }
        else
        {
            NGUITools.SetActive(m_Comment, false);
        }
    }
    private void ShowComment()
    {
        // There is no default case: an unlisted value keeps the label's previous text, but the
        // tooltip is still shown.
        switch (m_CommentText)
        {
            case CommentText.OnExit:
                m_Label.text = Texts.CommentOnExit; 
                break;
            case CommentText.OnHelp:
                m_Label.text = Texts.CommentOnHelp; 
                break;
            case CommentText.OnScore:
                m_Label.text = Texts.CommentOnScore; 
                break;
            case CommentText.OnTrophy:
                m_Label.text = Texts.CommentOnTrophy; 
                break;
            case CommentText.OnSettings:
                m_Label.text = Texts.CommentOnSettings; 
                break;
            case CommentText.OnPlayRelax:
                m_Label.text = Texts.CommentOnPlayRelax; 
                break;
            case CommentText.OnPlayAdventures:
                m_Label.text = Texts.CommentOnPlayAdventures; 
                break;
            case CommentText.OnChoosePlayer:
                m_Label.text = Texts.CommentOnChoosePlayer; 
                break;
        }
        NGUITools.SetActive(m_Comment, true);
    }
}
