/*
 * Shows the label in one of two fonts, depending on whether the chapter is enabled.
 */
using UnityEngine;

public class ChapterButton : MonoBehaviour
{
    public UIFont enabledFont;
    public UIFont disabledFont;
    public UILabel label;

    private void SwitchFont(bool isEnabled)
    {
        label.font = isEnabled ? enabledFont : disabledFont;
    }
}
