using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes the objects that a scene file would hold: named objects under a parent, labels, buttons, images,
/// and the blank placeholder art.
/// </summary>
public static class Ui
{
    public static GameObject Make(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent);
        return go;
    }

    public static T Add<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    public static TextMeshProUGUI Text(string name, Transform parent, string text)
    {
        TextMeshProUGUI label = Add<TextMeshProUGUI>(name, parent);
        label.text = text;
        return label;
    }

    public static Image Image(string name, Transform parent, Sprite sprite)
    {
        Image image = Add<Image>(name, parent);
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// A button with its label; the listener stands for a call set in the inspector, and taps as a button does.
    /// </summary>
    public static Button Button(string name, Transform parent, string label, UnityEngine.Events.UnityAction call = null)
    {
        Button button = Add<Button>(name, parent);
        if (label != null)
            Text("Label", button.transform, label);
        if (call != null)
        {
            button.onClick.AddListener(call);
            button.onClick.AddListener(() => EventsManager.OnTap());
        }
        return button;
    }

    public static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    public static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }
}
