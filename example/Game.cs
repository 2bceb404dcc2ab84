using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
    private static readonly string[] SceneNames = { "Title", "Intro", "Fight" };
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public Game()
    {
        Engine.Reset();
        Engine.RegisterScene(SceneNames[0], new TitleScene().Build);
        Engine.RegisterScene(SceneNames[1], new IntroScene().Build);
        Engine.RegisterScene(SceneNames[2], new FightScene().Build);
    }

    public void Start(int scene) => Engine.Start(scene);

    public void Wait(float s) => Engine.Run(s);

    public void Press(string action, float v = 1) => Engine.Press(action, v);

    public void Release(string action) => Engine.Release(action);

    public string Click(string name)
    {
        var go = Find(name);
        if (go == null)
        {
            return "no object " + name;
        }
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(go);
        }
        return Engine.Submit(go) ? "" : "can't click " + name;
    }

    public string Select(string name)
    {
        var go = Find(name);
        if (go == null)
        {
            return "no object " + name;
        }
        if (EventSystem.current == null)
        {
            return "no event system";
        }
        EventSystem.current.SetSelectedGameObject(go);
        return "";
    }

    public string Nav(string dir) => Engine.Navigate(dir) ? "" : "can't go " + dir;

    public string Set(string name, float v)
    {
        var slider = Find(name)?.GetComponent<Slider>();
        if (slider == null)
        {
            return "no slider " + name;
        }
        slider.value = v;
        return "";
    }

    public string Execute(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith('#'))
        {
            return "";
        }
        var space = line.IndexOf(' ');
        var command = space < 0 ? line : line[..space];
        var rest = space < 0 ? "" : line[(space + 1)..].Trim();
        var args = rest.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        switch (command)
        {
            case "wait" when args.Length == 1 && Number(args[0], out var s):
                Wait(s);
                return "";
            case "press" when args.Length == 1:
                Press(args[0]);
                return "";
            case "press" when args.Length == 2 && Number(args[1], out var v):
                Press(args[0], v);
                return "";
            case "release" when args.Length == 1:
                Release(args[0]);
                return "";
            case "click" when rest.Length > 0:
                return Click(rest);
            case "select" when rest.Length > 0:
                return Select(rest);
            case "nav" when args.Length == 1 && "up down left right".Split(' ').Contains(args[0]):
                return Nav(args[0]);
            case "set" when args.Length > 1 && Number(args[^1], out var value):
                return Set(rest[..rest.LastIndexOf(' ')].Trim(), value);
            case "look":
                return Look();
            case "quit":
                Application.Quit();
                return "";
            default:
                return "can't do: " + line;
        }
    }

    public GameObject Find(string name)
    {
        return Labelled().FirstOrDefault(p => p.Key == name).Value;
    }

    public string Look()
    {
        var index = SceneManager.GetActiveScene().buildIndex;
        var selected = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
        var all = Labelled().ToList();
        var text = new StringBuilder();
        text.Append($"scene {SceneNames[index]} ({index}) time {Num(Time.time, "0.00")} timeScale {Num(Time.timeScale)}");
        text.Append(" selected " + (selected == null ? "-" : all.FirstOrDefault(p => p.Value == selected).Key ?? selected.name));
        foreach (var (label, go) in all)
        {
            var shown = Shows(go);
            if (shown.Length > 0)
            {
                text.Append('\n').Append(label).Append(':').Append(shown);
            }
        }
        return text.ToString();
    }

    private static string Shows(GameObject go)
    {
        var text = new StringBuilder();
        var label = go.GetComponent<TMP_Text>();
        if (label != null && label.enabled)
        {
            text.Append(" text \"").Append(label.text.Replace("\n", "\\n")).Append('"').Append(Tint(label.color));
        }
        var sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null && sprite.enabled && (sprite.sprite != null || sprite.material != null))
        {
            var p = go.transform.position;
            text.Append($" sprite {sprite.sprite?.name ?? "-"} [{sprite.material?.name}] at ({Num(p.x)}, {Num(p.y)})").Append(Tint(sprite.color));
        }
        var camera = go.GetComponent<Camera>();
        if (camera != null && camera.enabled)
        {
            var p = go.transform.position;
            text.Append($" camera {Num(camera.orthographicSize)} at ({Num(p.x)}, {Num(p.y)})");
        }
        var image = go.GetComponent<Image>();
        if (image != null && image.enabled && image.sprite != null)
        {
            text.Append(" image ").Append(image.sprite.name);
        }
        var slider = go.GetComponent<Slider>();
        if (slider != null)
        {
            text.Append(" slider ").Append(Num(slider.value));
        }
        var toggle = go.GetComponent<Toggle>();
        if (toggle != null)
        {
            text.Append(" toggle ").Append(toggle.isOn ? "on" : "off");
        }
        var dropdown = go.GetComponent<TMP_Dropdown>();
        if (dropdown != null)
        {
            var options = dropdown.options;
            text.Append(" dropdown \"").Append(dropdown.value < options.Count ? options[dropdown.value].text : "").Append('"');
        }
        var scroll = go.GetComponent<ScrollRect>();
        if (scroll != null)
        {
            text.Append($" scroll ({Num(scroll.normalizedPosition.x)}, {Num(scroll.normalizedPosition.y)})");
        }
        var selectable = go.GetComponent<Selectable>();
        if (selectable is Button)
        {
            text.Append(" button");
        }
        if (selectable != null && (!selectable.enabled || !selectable.interactable))
        {
            text.Append(" (off)");
        }
        return text.ToString();
    }

    private IEnumerable<KeyValuePair<string, GameObject>> Labelled()
    {
        var counts = new Dictionary<string, int>();
        foreach (var go in Active(SceneManager.GetActiveScene().GetRootGameObjects().Select(o => o.transform)))
        {
            counts[go.name] = counts.GetValueOrDefault(go.name) + 1;
            var n = counts[go.name];
            yield return new KeyValuePair<string, GameObject>(n == 1 ? go.name : go.name + "#" + n, go);
        }
    }

    private static IEnumerable<GameObject> Active(IEnumerable<Transform> transforms)
    {
        foreach (var t in transforms.Where(t => t.gameObject.activeSelf))
        {
            yield return t.gameObject;
            foreach (var child in Active(t.Cast<Transform>()))
            {
                yield return child;
            }
        }
    }

    private static string Tint(Color c)
    {
        var rgb = ColorUtility.ToHtmlStringRGB(c);
        return rgb == "FFFFFF" ? "" : " #" + rgb;
    }

    private static string Num(float v, string format = "0.##") => v.ToString(format, Inv);

    private static bool Number(string s, out float v) => float.TryParse(s, NumberStyles.Float, Inv, out v);
}
