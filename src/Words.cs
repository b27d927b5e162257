using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Localisation: words by key from Resources/Words/&lt;code&gt;.txt, lines of the form 'key': 'value'.
/// The file of the current language is loaded lazily and cached until the language changes.
/// </summary>
public static class Words
{
    public delegate void LanguageChanged();
    public static event LanguageChanged onLanguageChanged;

    private static Dictionary<string, string> words;
    private static string loadedCode;

    /// <summary>
    /// "RU" for Russian, "ZH" for any Chinese, "EN" for everything else.
    /// </summary>
    public static string GetLocalization()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Russian:
                return "RU";
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                return "ZH";
            default:
                return "EN";
        }
    }

    /// <summary>
    /// The word for key in the current language, or "ERROR!" when there is none.
    /// </summary>
    public static string GetWords(string key)
    {
        string code = GetLocalization();
        if (words == null || code != loadedCode)
            load(code);
        string value;
        if (key != null && words.TryGetValue(key, out value))
            return value;
        return "ERROR!";
    }

    /// <summary>
    /// Reads the words of code (a missing file gives no words) and tells listeners the language
    /// changed. The cache is set before the event, so listeners calling GetWords do not reload.
    /// </summary>
    static void load(string code)
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        TextAsset file = Resources.Load("Words/" + code) as TextAsset;
        if (file != null)
        {
            string[] lines = file.text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim('\r').TrimStart('\uFEFF');
                int sep = line.IndexOf("': '");
                if (sep < 0)
                    continue;
                string key = line.Substring(0, sep);
                string value = line.Substring(sep + 4);
                if (key.StartsWith("'"))
                    key = key.Substring(1);
                if (value.EndsWith("'"))
                    value = value.Substring(0, value.Length - 1);
                dict[key] = value;
            }
        }
        words = dict;
        loadedCode = code;
        if (onLanguageChanged != null)
            onLanguageChanged();
    }
}
