using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's texts by key, in the current language. The table is tab-separated: a key, then one
/// column per language in the order of Language. A key with no text in the table reads as itself.
/// Changing the language tells every registered callback.
/// </summary>
public class Localize : Singleton<Localize>
{
    private const string StreamingAssetFile = "localize.tsv";

    private static readonly Dictionary<string, string[]> _texts = new Dictionary<string, string[]>();
    private static Action _onChange;

    public static Language Current { get; private set; }

    public static Language GetCurrentLangue()
    {
        return Current;
    }

    public static string Get(string key)
    {
        string[] texts;
        if (key != null && _texts.TryGetValue(key, out texts) && (int)Current < texts.Length && !string.IsNullOrEmpty(texts[(int)Current]))
        {
            return texts[(int)Current];
        }
        return key;
    }

    public static void SwitchLanguage()
    {
        Current = Current == Language.Japanese ? Language.English : Language.Japanese;
        ActionUtil.Execute(_onChange);
    }

    public static void AddCallback(Action callback)
    {
        _onChange += callback;
    }

    public static void RemoveCallback(Action callback)
    {
        _onChange -= callback;
    }

    /// <summary>
    /// Reads the table shipped in the streaming assets, if there is one.
    /// </summary>
    public void ReloadStreamingAsset()
    {
        var path = Path.Combine(Application.streamingAssetsPath, StreamingAssetFile);
        if (File.Exists(path))
        {
            ReloadByString(File.ReadAllText(path));
        }
    }

    public void ReloadByString(string content)
    {
        _texts.Clear();
        foreach (var line in content.Split('\n'))
        {
            var columns = line.TrimEnd('\r').Split('\t');
            if (columns.Length > 1 && columns[0].Length > 0)
            {
                var texts = new string[columns.Length - 1];
                Array.Copy(columns, 1, texts, 0, texts.Length);
                _texts[columns[0]] = texts;
            }
        }
        ActionUtil.Execute(_onChange);
    }
}
