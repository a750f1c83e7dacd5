using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small builders for the scenes and prefabs made in code: plain objects, canvases, Texts, Images
/// and Buttons, named as the game's code looks them up.
/// </summary>
public static class Ui
{
    /// <summary>
    /// A new object under parent, or at the scene root when parent is null.
    /// </summary>
    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A new object holding one component of type T.
    /// </summary>
    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// A root object kept across scene loads, as the code expects of the main scene's objects.
    /// </summary>
    public static GameObject Kept(string name)
    {
        GameObject go = Go(name);
        go.AddComponent<TransitionToNextScene>();
        return go;
    }

    /// <summary>
    /// A kept root canvas; a disabled canvas is a panel off screen.
    /// </summary>
    public static Canvas Canvas(string name, bool enabled = true)
    {
        Canvas canvas = Kept(name).AddComponent<Canvas>();
        canvas.enabled = enabled;
        return canvas;
    }

    public static Text Text(Transform parent, string name, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(Transform parent, string name, bool enabled = true)
    {
        Image image = Add<Image>(name, parent);
        image.enabled = enabled;
        return image;
    }

    /// <summary>
    /// A Button with its Image and a child 0 Text holding the label, wired as the inspector did.
    /// </summary>
    public static Button Button(Transform parent, string name, string label, UnityAction onClick)
    {
        Button button = Image(parent, name).gameObject.AddComponent<Button>();
        Text(button.transform, "Text", label);
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    /// <summary>
    /// A HUD counter as LevelTextHandler reads it: level and wave write child 0, the currencies
    /// child 2.
    /// </summary>
    public static LevelTextHandler Counter(Transform parent, string name, GUITextType type)
    {
        LevelTextHandler handler = Image(parent, name).gameObject.AddComponent<LevelTextHandler>();
        handler.textType = type;
        handler.bossFight = new Sprite[3];
        if (type != GUITextType.LEVEL && type != GUITextType.MONSTERCOUNT)
        {
            Image(handler.transform, "Icon");
            Image(handler.transform, "Frame");
        }
        Text(handler.transform, "Value");
        return handler;
    }
}
