/*
 * Builds game objects and their components in code. Each helper creates an object or takes one,
 * adds one kind of component with set values and returns it, so callers can keep configuring the
 * result. The UI helpers build on Obj and Text and add the child label or fill object a widget
 * needs. Column then links selectables that are already built for up and down navigation.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers the scene builders use to make objects the way the editor would: placeholder art,
/// boxes for colliders, and the UI widgets with their child parts.
/// </summary>
public static class Kit
{
    /// <summary>
    /// The texture is width and height times 100 pixels, and the sprite uses 100 pixels per unit
    /// with a centred pivot, so it covers width by height world units. For example, 4 by 2 gives a
    /// 400 by 200 texture. Any part below a hundredth of a unit is dropped by the int cast.
    /// </summary>
    public static Sprite Sprite(string name, float width = 1, float height = 1)
    {
        Sprite sprite = UnityEngine.Sprite.Create(new Texture2D((int)(width * 100), (int)(height * 100)), new Rect(0, 0, width * 100, height * 100), new Vector2(0.5f, 0.5f), 100);
        sprite.name = name;
        return sprite;
    }

    /// <summary>
    /// 44100 samples at 44100 Hz on one channel make a clip one second long that is not streamed.
    /// </summary>
    public static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);

    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
    {
        GameObject go = new GameObject(name);
        // Parenting with worldPositionStays false before localPosition is set means x, y and z are
        // relative to the parent, or world coordinates when there is no parent.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        return go;
    }

    public static GameObject Prefab(string name, string tag = null)
    {
        GameObject go = EngineHost.NewPrefab(name);
        if (tag != null) go.tag = tag;
        return go;
    }

    public static SpriteRenderer Art(GameObject go, string sprite, float width = 1, float height = 1)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = Sprite(sprite, width, height);
        return renderer;
    }

    public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    public static Rigidbody2D Body(GameObject go, bool kinematic = false)
    {
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = 0;
        body.isKinematic = kinematic;
        return body;
    }

    public static TMP_Text Text(string name, GameObject parent, string text = "", float x = 0, float y = 0)
    {
        // The text lives on a new child object named name, placed at x, y under parent.
        TMP_Text label = Obj(name, parent, x, y).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    public static Image Image(string name, GameObject parent, float x = 0, float y = 0, string tag = null)
    {
        return Obj(name, parent, x, y, 0, tag).AddComponent<Image>();
    }

    public static Button Button(string name, GameObject parent, float x, float y, string label = null)
    {
        GameObject go = Obj(name, parent, x, y);
        // The Image is added before the Button, so the button object already has a graphic when
        // the Button component arrives.
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        // The label falls back to the object's name only when label is null; an empty string stays
        // an empty label, as the dialogue box's DialogueNext button does.
        Text(name + " label", go, label ?? name);
        return button;
    }

    public static Slider Slider(string name, GameObject parent, float x = 0, float y = 0, string tag = null)
    {
        GameObject go = Obj(name, parent, x, y, 0, tag);
        Slider slider = go.AddComponent<Slider>();
        // The fill is a child object named "Fill" that holds an Image and a SliderFillSelector,
        // built the same way as the HealthBar resource's fill.
        Obj("Fill", go).AddComponent<Image>().gameObject.AddComponent<SliderFillSelector>();
        return slider;
    }

    public static Toggle Toggle(string name, GameObject parent, float x, float y, bool on = false)
    {
        GameObject go = Obj(name, parent, x, y);
        go.AddComponent<Image>();
        Toggle toggle = go.AddComponent<Toggle>();
        // Setting the state without notify keeps any onValueChanged listeners from firing while
        // the scene is built.
        toggle.SetIsOnWithoutNotify(on);
        Text(name + " label", go, name);
        return toggle;
    }

    public static TMP_InputField Input(string name, GameObject parent, float x, float y)
    {
        GameObject go = Obj(name, parent, x, y);
        go.AddComponent<Image>();
        return go.AddComponent<TMP_InputField>();
    }

    /// <summary>Explicit vertical navigation through the given selectables, in order.</summary>
    public static void Column(params Selectable[] items)
    {
        // Each item links only to its neighbours, with no wrap-around. With Resume and Quit,
        // Resume goes down to Quit and Quit goes up to Resume; Resume has no up target and Quit
        // has no down target. A single item gets neither, and an empty call changes nothing.
        for (int i = 0; i < items.Length; i++)
        {
            // A fresh Explicit Navigation replaces whatever navigation the item had, so its left
            // and right targets are left unset.
            Navigation nav = new Navigation();
            nav.mode = Navigation.Mode.Explicit;
            nav.selectOnUp = i > 0 ? items[i - 1] : null;
            nav.selectOnDown = i < items.Length - 1 ? items[i + 1] : null;
            items[i].navigation = nav;
        }
    }
}
