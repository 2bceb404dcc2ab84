/*
 * Supplies scene-building helpers: named GameObjects parented and placed locally, optionally with
 * a RectTransform, plus sprite renderers, labels, sounding buttons and navigation chains; sprites,
 * materials and clips are made once per name and reused from one cache per instance.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class FightKit
{
    /// <summary>
    /// Keys carry a type letter, so Material("rune") is stored as "mrune" and a Sprite named "rune"
    /// would be "srune".
    /// </summary>
    private readonly Dictionary<string, Object> _art = new Dictionary<string, Object>();

    public Sprite Sprite(string name) => Art("s" + name, () => new Sprite(name));

    public Material Material(string name) => Art("m" + name, () => new Material(name));

    /// <summary>
    /// Length counts only on the first request for a name; later calls get the cached clip whatever
    /// length they pass.
    /// </summary>
    public AudioClip Clip(string name, float length = 0.3f) => Art("c" + name, () => new AudioClip(name, length));

    private T Art<T>(string key, Func<T> make) where T : Object
    {
        if (!_art.TryGetValue(key, out var art))
        {
            _art[key] = art = make();
        }
        return (T)art;
    }

    public static GameObject Go(string name, Transform parent, float x = 0, float y = 0, bool active = true, bool rect = false)
    {
        // The RectTransform must be added at construction for the cast in Rect to hold.
        var go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.SetActive(active);
        // Parenting happens before the position is set, so x and y are local to the parent; a null
        // parent leaves the object at the root.
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector2(x, y);
        return go;
    }

    public static GameObject Rect(string name, Transform parent, float w, float h, float x = 0, float y = 0)
    {
        var go = Go(name, parent, x, y, rect: true);
        ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
        return go;
    }

    public SpriteRenderer Picture(GameObject go, string sprite, string material = "sprite")
    {
        var renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = sprite == null ? null : Sprite(sprite);
        renderer.material = material == null ? null : Material(material);
        return renderer;
    }

    public static TMP_Text Text(GameObject go, string text)
    {
        // An existing label is reused, so a second call on the same object replaces its text.
        var label = go.GetComponent<TMP_Text>() ?? go.AddComponent<TMP_Text>();
        label.text = text;
        return label;
    }

    public Button Button(string name, Transform parent, Action click, bool sound = true)
    {
        var button = Go(name, parent, rect: true).AddComponent<Button>();
        if (click != null)
        {
            button.onClick.AddListener(() => click());
        }
        if (sound)
        {
            button.gameObject.AddComponent<UISoundButton>().Set("_clickClip", Clip("ui-click")).Set("_selectClip", Clip("ui-select"));
        }
        return button;
    }

    public static void Chain(bool across, params Selectable[] list)
    {
        for (var i = 0; i < list.Length; i++)
        {
            // Navigation is a struct, so it is edited as a copy and written back below; the first
            // entry gets no previous and the last no next.
            var nav = list[i].navigation;
            var previous = i > 0 ? list[i - 1] : null;
            var next = i + 1 < list.Length ? list[i + 1] : null;
            if (across)
            {
                (nav.selectOnLeft, nav.selectOnRight) = (previous, next);
            }
            else
            {
                (nav.selectOnUp, nav.selectOnDown) = (previous, next);
            }
            list[i].navigation = nav;
        }
    }

    public static Vector2 V(float x, float y) => new Vector2(x, y);
}
