using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 多语言: reads the chosen language's key=value lines. The language is GameManager's choice, whose tip
/// groups are in the same order as the text assets.
/// </summary>
public class LocalizationManager : Singleton<LocalizationManager>
{
    public LanguageData languageData;
    Dictionary<string, string> values = new Dictionary<string, string>();

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public void Init()
    {
        GameManager gameManager = Singleton<GameManager>.Instance;
        int index = gameManager.tipDataAll.tipDataAll.IndexOf(gameManager._TipDataGrounp);
        values.Clear();
        foreach (string line in languageData.textAssets[index].text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
            {
                values[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
            }
        }
    }

    public string GetValue(string key)
    {
        return values[key];
    }
}
