/*
 * Plays sound effect 20 on a click, but only while this component is enabled.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
    private void OnClick()
    {
        if (enabled)
        {
            MainGameController.Instance.soundController.PlayEffect(20, false);
        }
    }
}
