/*
 * Checks the fights that follow the menu. An item turn starts the lightning fight with the player
 * at Spawn, and the fight ends with the menu reopened on Attack and showing the next warning. Hits
 * within a second of the last do not count, and DEFENSE halves them. The fight order wraps back to
 * the first fight.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
    /// <summary>
    /// Spends a turn on the first item, so the fight starts without an attack.
    /// </summary>
    private static readonly string[] ItemTurn = { "click Items", "wait 0.1", "click Slot1" };

    private static string Info(Game game) => game.Get<TMP_Text>("InfoText").text;

    [Fact]
    public void AFightEndsAndTheMenuReopensWithTheNextFightsWarning()
    {
        var game = Play.Fight(ItemTurn).Run("wait 4");
        Assert.NotNull(game.Find("LightningFight(Clone)"));
        Assert.Equal(game.Find("Spawn").transform.position.x, game.Find("Player").transform.position.x);

        game.Run("wait 8.5");
        Assert.Null(game.Find("Player"));
        Assert.Null(game.Find("LightningFight(Clone)"));

        game.Run("wait 2");
        Assert.Equal("Attack", Play.Selected());
        Assert.Equal("HP: 10/20", game.Get<TMP_Text>("HpPanel").text);
        Assert.StartsWith("Wings beat", Info(game));
    }

    [Fact]
    public void HitsWithinOneSecondOfTheLastAreIgnoredAndDefenseHalvesThem()
    {
        var game = Play.Fight().WinRunes("DEFENSE");
        for (var i = 0; i < 100 && game.Find("Player") == null; i++)
        {
            game.Run("wait 0.1");
        }

        // Clearing Events first means that only hurts during the 4.5 seconds are counted.
        Play.Events.Clear();
        game.Run("wait 4.5");
        Assert.Equal(2, Play.Events.Count(e => e == "animator Player: trigger Hurt"));
        // Two hits take 0.1 off the slider, so each halved hit costs 0.05 of full health, which is
        // 1 HP out of 20.
        Assert.Equal(0.9f, game.Get<Slider>("PlayerHealth").value, 2);
    }

    [Fact]
    public void TheFightOrderWrapsAroundToTheFirstFight()
    {
        var game = Play.Fight();
        var first = Info(game);
        // Three item turns, with the waits between them, run through the fights until the warning
        // repeats the first one; the fourth turn must then bring the lightning fight again.
        game.Run(ItemTurn).Run("wait 13.5").Run(ItemTurn).Run("wait 15.5");
        Assert.Equal(first, Info(game));

        game.Run(ItemTurn).Run("wait 4");
        Assert.NotNull(game.Find("LightningFight(Clone)"));
    }
}
