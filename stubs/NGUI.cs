// Stand-in for NGUI (outside code, not rebuilt): the widgets, panel, click listener and
// localization that the project calls. Nothing is drawn; a click is a call of onClick.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour {
    public int width = 100;
    public int height = 100;
}

public class UILabel : UIWidget {
    public string text;
    public Color color;
}

public class UISprite : UIWidget {
    public string spriteName;
}

public class UIPanel : MonoBehaviour {
    public int depth;
}

public class UIScrollView : MonoBehaviour {
}

public class UIEventListener : MonoBehaviour {
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go) {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }
}

/// <summary>Reads "key=value" lines from the Localization text in Resources; a missing key gives the key.</summary>
public static class Localization {
    private static Dictionary<string, string> _dictionary;

    public static string Get(string key) {
        _dictionary ??= Resources.Load<TextAsset>("Localization").text.Split('\n')
            .Select(line => line.Split('=', 2)).Where(pair => pair.Length == 2)
            .ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());
        return _dictionary.TryGetValue(key, out var value) ? value : key;
    }
}
