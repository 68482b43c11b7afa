/*
 * Fills this object's UILabel once at Start with the localized text found under section and key.
 */
using UnityEngine;

public class LocalizationHandler : MonoBehaviour {

	public string	 section;
	public string    key;
    private UILabel  m_label;
    
    /// <summary>
    /// Fetches the UILabel on first use and caches it for later reads.
    /// </summary>
    UILabel label
    {
        get
        {
            if (m_label == null)
            {
                m_label = GetComponent<UILabel>();
            }
            return m_label;
        }
     }
	void Start () 
	{
        label.text = Texts.localization.GetValue(section, key);
    }
}
