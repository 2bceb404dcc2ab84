/*
 * Plays whole fights turn by turn to check that the dragon enrages at half HP and dies at zero,
 * reading the order of effects from Play.Events. Slash performs a Triple Slash and answers each
 * QTE that appears. NextTurn moves the player until the Attack button is active again or victory
 * shows, and InOrder checks that the given events come in sequence. The second test sets the
 * dragon's private fields by reflection, so that a single hit both enrages and kills.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using Xunit;

public class EnrageTests
{
    /// <summary>
    /// Waits 1.4 seconds before each QTE and presses the key it shows, stopping at the first QTE
    /// that has not appeared, as happens after a miss.
    /// </summary>
    private static Game Slash(Game game)
    {
        game.Run("click Attack", "click Triple Slash", "wait 1.6", "press Any", "release Any");
        foreach (var qte in new[] { "Qte1", "Qte2", "Qte3" })
        {
            if (game.Run("wait 1.4").Find(qte) == null)
            {
                break;
            }
            var key = game.Key(qte);
            game.Run("press " + key, "release " + key);
        }
        return game;
    }

    private static Game NextTurn(Game game)
    {
        // Runs at most 300 rounds. While the player exists, each round moves it for 1.5 seconds in
        // alternating directions; otherwise it waits 0.1 seconds. The loop ends when Look has the
        // Attack button line without "(off)", or when victory shows.
        for (var (i, dir) = (0, 1); i < 300 && !game.Look().Contains("\nAttack: button\n") && game.Find("VictoryCanvas") == null; i++)
        {
            if (game.Find("Player") == null)
            {
                game.Run("wait 0.1");
                continue;
            }
            game.Run($"press Move {dir}", "wait 1.5", "release Move");
            dir = -dir;
        }
        return game;
    }

    private static void InOrder(params string[] events)
    {
        var rest = Play.Events.AsEnumerable();
        foreach (var e in events)
        {
            Assert.Contains(e, rest);
            // Skips past the first match, so each later event must occur after the earlier one,
            // and a name listed twice needs two occurrences.
            rest = rest.SkipWhile(x => x != e).Skip(1);
        }
    }

    [Fact]
    public void HalfHpEnragesTheDragonOnceAndZeroHpEndsTheFightInVictory()
    {
        var game = Play.Fight().WinRunes("DEFENSE");
        // Two turns of Triple Slash are expected to bring the dragon to half HP, so the fury fight
        // must start within about six seconds.
        Slash(NextTurn(Slash(NextTurn(game))));
        Assert.Null(game.Find("Qte3"));
        for (var i = 0; i < 60 && game.Find("FuryFight(Clone)") == null; i++)
        {
            game.Run("wait 0.1");
        }
        Assert.NotNull(game.Find("FuryFight(Clone)"));
        Assert.NotNull(game.Find("EnragedVfx"));
        InOrder("animator Music: trigger FadeOut", "vfx EnrageVfx: on", "sound EnrageSfx: dragon-roar volume 1",
            "animator Music: trigger FadeIn", "sound Music: enraged-theme volume 1");

        NextTurn(Slash(NextTurn(Slash(NextTurn(game)))));
        InOrder("vfx EnrageVfx: on", "animator DragonHp: trigger Leave", "animator Music: trigger FadeOutSlow", "vfx DeathVfx: on", "sound DeathSfx: dragon-death volume 1");
        // The enrage effect must fire only once, although the dragon takes more hits below half
        // HP.
        Assert.Equal(1, Play.Events.Count(e => e == "vfx EnrageVfx: on"));
        Assert.Equal("Victory!\nThe dragon is gone.", game.Get<TMP_Text>("VictoryCanvas").text);
        Assert.Equal(2.5f, game.Run("wait 5").Find("Dragon").transform.position.y, 1);
        Assert.Contains("\nAttack: button (off)\n", game.Look());
    }

    [Fact]
    public void AHitThatBothEnragesAndKillsPlaysTheEnrageFirst()
    {
        var game = Play.Fight();
        // Reads the manager's private DragonHpSo, then sets the enrage threshold to 5 and the HP
        // to 10. A single 10-damage slash therefore crosses both the threshold and zero.
        var field = typeof(MainGameManager).GetField("_dragonHpSo", BindingFlags.NonPublic | BindingFlags.Instance);
        var dragon = ((DragonHpSo)field.GetValue(MainGameManager.Instance)).Set("_enragedThreshold", 5);
        dragon.Hp = 10;
        Slash(game).Run("wait 6");
        Assert.True(dragon.Dead);
        Assert.Contains("vfx EnrageVfx: on", Play.Events);
        // Six seconds after the hit, the enrage has played and the fury fight exists, but the
        // death effect has not, so the enrage comes first.
        Assert.DoesNotContain("vfx DeathVfx: on", Play.Events);
        Assert.NotNull(game.Find("FuryFight(Clone)"));
    }
}
