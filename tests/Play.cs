/*
 * Wraps Game for the tests. Each run clears Play.Events, routes the engine's output into it, and
 * executes text commands in order. Start gives a run a fresh prefs folder, Restart keeps the
 * current one, and Fight starts scene 2 and passes its tutorial. The other helpers look up
 * components by object name, read QTE keys, and play or win the rune game from the Look dump.
 * Events and engine state such as Time and EventSystem.current are static, so test parallelization
 * is disabled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static readonly List<string> Events = new();

    public static Game Start(int scene, params string[] commands)
    {
        // A new GUID folder for every Start, so saved settings never carry from one test into
        // another.
        PlayerPrefs.Folder = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());
        return Restart(scene, commands);
    }

    public static Game Restart(int scene, params string[] commands)
    {
        Events.Clear();
        var game = new Game();
        // Assigned before game.Start, so output produced while the scene starts also lands in
        // Events.
        Engine.Output = Events.Add;
        game.Start(scene);
        return game.Run(commands);
    }

    public static Game Fight(params string[] commands)
    {
        return Start(2, "wait 3", "press Any", "release Any", "wait 3").Run(commands);
    }

    public static Game Run(this Game game, params string[] commands)
    {
        foreach (var command in commands)
        {
            game.Execute(command);
        }
        return game;
    }

    public static T Get<T>(this Game game, string name) where T : Component
    {
        // If Find gives null, this throws instead of returning null.
        return game.Find(name).GetComponent<T>();
    }

    public static string Selected() => EventSystem.current.currentSelectedGameObject?.name;

    public static string Key(this Game game, string qte, int shift = 0)
    {
        var actions = new[] { "UP", "LEFT", "DOWN", "RIGHT" };
        // Maps the shown letter, by its place in WASD, to an action name, shifted around the
        // cycle. For example, S is index 2, which gives DOWN, and shift 1 gives RIGHT. The text
        // must be exactly one of W, A, S or D.
        return actions[("WASD".IndexOf(game.Get<TMP_Text>(qte + "Key").text) + shift) % 4];
    }

    public static Game RuneGame(this Game game, string kind)
    {
        return game.Run("click Runes", "click " + kind, "wait 1.6", "press Any", "release Any", "wait 1.1");
    }

    public static string[] Runes(this Game game, string sprite)
    {
        // Returns the names of the Rune objects (plain or with a #n suffix) whose sprite starts
        // with the given text, ready to use in click commands.
        return Regex.Matches(game.Look(), $@"^(Rune(#\d+)?): sprite {sprite}", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
    }

    public static Game WinRunes(this Game game, string kind)
    {
        // Clicks every rune whose sprite starts with the lower-cased kind and a dash; for example,
        // DEFENSE gives defense-.
        return game.RuneGame(kind).Run(game.Runes(kind.ToLower() + "-").Select(rune => "click " + rune).ToArray());
    }
}
