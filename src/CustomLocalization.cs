/*
 * Wraps an INI file opened at the given path and reads localized strings from it by section and
 * key.
 */
using UnityEngine;
using Ini;

public class CustomLocalization
{
    #region Fields & Properties

    private IniFile m_LocalizationFile;
    public IniFile localizationFile
    {
        get { return m_LocalizationFile; }
        private set { m_LocalizationFile = value; }
    }

    #endregion Fields & Properties

    #region Constructors

    public CustomLocalization(string path)
    {
        // The file is bound only here, because the setter is private.
        localizationFile = new IniFile(path);
    }

    #endregion Constructors

    #region Methods

    public string GetValue(string section, string key)
    {
        return localizationFile.IniReadValue(section, key);
    }

    #endregion Methods
}
