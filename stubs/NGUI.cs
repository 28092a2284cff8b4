// Stand-in for NGUI, the menus' UI kit: its widgets, events and tweens, only as far as the game
// calls them. Nothing is drawn; a tap is the OnClick message that NGUI sends to the object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;

    EventDelegate(Callback callback) { this.callback = callback; }

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        if (!list.Any(d => d.callback == callback)) list.Add(new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, Callback callback) => list.RemoveAll(d => d.callback == callback) > 0;

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var d in list.ToArray()) d.callback();
    }

    // Runs the list with the widget's `current` naming the sender meanwhile.
    internal static void Execute<T>(List<EventDelegate> list, ref T current, T sender)
    {
        var previous = current;
        current = sender;
        Execute(list);
        current = previous;
    }
}

public class UIButton : MonoBehaviour
{
    public static UIButton current;
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public bool isEnabled = true;

    void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick, ref current, this);
    }
}

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool state;

    public bool value
    {
        get => state;
        set
        {
            if (state == value) return;
            state = value;
            EventDelegate.Execute(onChange, ref current, this);
        }
    }

    void OnClick() => value = !value;
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string selection;

    // The player's choice of an item sets it.
    public string value
    {
        get => selection;
        set
        {
            if (selection == value) return;
            selection = value;
            EventDelegate.Execute(onChange, ref current, this);
        }
    }
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISpriteData
{
    public string name;
    public int width, height;
}

public class UIAtlas
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISprite : MonoBehaviour
{
    public UIAtlas atlas;
    public string spriteName;
    public int width = 100, height = 100;
    public float fillAmount = 1f;
    public Color color;

    public UISpriteData GetAtlasSprite() => atlas?.spriteList.FirstOrDefault(s => s.name == spriteName);

    public void MakePixelPerfect()
    {
        var sprite = GetAtlasSprite();
        if (sprite == null) return;
        width = sprite.width;
        height = sprite.height;
    }
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

// Lays its children out in a row, cellWidth apart, on the frame after repositionNow is set.
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public bool repositionNow;

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        int i = 0;
        foreach (var child in transform.children) child.localPosition = new Vector3(cellWidth * i++, 0f, 0f);
    }
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) => go.SetActive(state);
}

// Springs the object's local position to the target over frames.
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        var sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        var p = transform.localPosition;
        // Only the local position moves; NGUI's SpringPanel also shifts the panel's clip offset to
        // match and tells its scroll view.
        transform.localPosition = p + (target - p) * (1f - (float)Math.Exp(-strength * Time.deltaTime));
        if ((target - transform.localPosition).magnitude < 0.01f)
        {
            transform.localPosition = target;
            enabled = false;
        }
    }
}

// Moves the local position from `from` to `to` over duration once Play is called.
public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;
    float factor = 1f;

    public void Play()
    {
        // Play restarts from `from` here; NGUI's Play resumes from the tween's current factor
        // unless ResetToBeginning is called first.
        factor = 0f;
        enabled = true;
    }

    void Update()
    {
        if (factor >= 1f) return;
        factor = Math.Min(1f, factor + Time.deltaTime / duration);
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}

public class Localization : MonoBehaviour
{
    public static Localization instance;
    public TextAsset[] languages;
    public string currentLanguage;

    void Awake() => instance = this;
}
