using System.IO;
using UnityEngine;
using LitJson;

/// <summary>
/// Shown texts by key, read once from StreamingAssets/Texts.json. An unknown key comes back as
/// itself.
/// </summary>
public static class TextManager
{
    private static JsonData _texts;

    public static string GetText(string key)
    {
        if (_texts == null)
        {
            _texts = JsonMapper.ToObject(File.ReadAllText(Application.streamingAssetsPath + "/Texts.json"));
        }
        return _texts.ContainsKey(key) ? _texts[key].ToString() : key;
    }
}
