using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static readonly List<string> Events = new();

    public static Game Start(int scene, params string[] commands)
    {
        PlayerPrefs.Folder = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());
        return Restart(scene, commands);
    }

    public static Game Restart(int scene, params string[] commands)
    {
        Events.Clear();
        var game = new Game();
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
        return game.Find(name).GetComponent<T>();
    }
}
