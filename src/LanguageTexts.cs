using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by key, one "key=text" a line in Resources/texts.
/// </summary>
public class LanguageTexts
{
    static Dictionary<string, string> texts;

    public static string GetText(string key)
    {
        if (texts == null)
        {
            texts = new Dictionary<string, string>();
            foreach (string line in (Resources.Load("texts") as TextAsset).text.Split('\n'))
            {
                string[] parts = line.Split('=', 2);
                if (parts.Length == 2)
                    texts[parts[0].Trim()] = parts[1].Trim();
            }
        }
        return texts[key];
    }
}
