using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var game = new Game();
        Engine.Output = text => Console.WriteLine($"{Time.time,8:0.00} {text}");
        game.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var text = game.Execute(line);
            if (!string.IsNullOrEmpty(text))
            {
                Console.WriteLine(text);
            }
        }
    }
}
