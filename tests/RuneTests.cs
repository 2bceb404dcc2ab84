/*
 * Checks the rune game and the buffs it gives. Winning shows four found runes and a DEFENSE buff,
 * and wrong runes cost time once each until the game fails with no buff. Buffs lose a mark each
 * turn after the first, disappear when spent and reset when won again. SWAP moves the fight order
 * on. The info text can be replaced while it is typing. Buffs, Shown and Until read the panel,
 * strip the info text and poll.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using Xunit;

public class RuneTests
{
    /// <summary>
    /// The second group is the label text; the optional #digit allows numbered clones of the buff
    /// item.
    /// </summary>
    private static string[] Buffs(Game game) => Regex.Matches(game.Look(), @"^BuffItem\(Clone\)(#\d)?: text ""([^""]*)""", RegexOptions.Multiline)
        .Select(m => m.Groups[2].Value).ToArray();

    /// <summary>
    /// Removes anything in angle brackets, such as rich-text tags, and trailing spaces on each
    /// line; a missing InfoText gives an empty string.
    /// </summary>
    private static string Shown(Game game) => string.Join("\n", Regex.Replace(game.Find("InfoText")?.GetComponent<TMP_Text>().text ?? "", "<[^>]*>", "")
        .Split('\n').Select(l => l.TrimEnd()));

    private static bool Until(Game game, Func<bool> done, float seconds = 30)
    {
        // t steps by 1/60 while each poll waits 0.02, so the limit counts polls: 30 allows 1800
        // polls, which is 36 seconds of game time.
        for (var t = 0f; t < seconds && !done(); t += 1 / 60f)
        {
            game.Run("wait 0.02");
        }
        return done();
    }

    private static Game NextTurn(Game game)
    {
        Assert.True(Until(game, () => game.Look().Contains("\nAttack: button\n")));
        return game;
    }

    [Fact]
    public void FindingTheFourRunesGivesTheirBuffOnThePanel()
    {
        var game = Play.Fight().WinRunes("DEFENSE");
        Assert.Equal(4, Regex.Matches(game.Look(), @"^Find\d: sprite defense-\d \[rune-found\]", RegexOptions.Multiline).Count);
        game.Run("wait 2");
        Assert.Contains("\nBuffItem(Clone): text \"DEFENSE |||\" #3366E6\nBuffIcon: image buff-defense\n", game.Look());
    }

    [Fact]
    public void EachWrongRuneCostsTimeOnceAndTheTimeRunningOutGivesNoBuff()
    {
        var game = Play.Fight().RuneGame("SPEED");
        var wrong = game.Runes("(attack|swap)-");
        // The first wrong rune is clicked twice but must cost time once. With its two penalties,
        // the game must fail between 3.8 and 4.6 seconds later.
        game.Run("click " + wrong[0], "click " + wrong[0], "click " + wrong[1], "wait 3.8");
        Assert.DoesNotContain("vfx FailVfx: on", Play.Events);
        game.Run("wait 0.8");
        Assert.Contains("vfx FailVfx: on", Play.Events);
        game.Run("wait 3");
        // A failed game shows no buff panel, and the lightning fight follows anyway.
        Assert.Null(game.Find("BuffPanel"));
        Assert.NotNull(game.Find("LightningFight(Clone)"));
    }

    [Fact]
    public void BuffsLoseAMarkEachTurnAfterTheFirstGoWhenSpentAndRefresh()
    {
        var game = NextTurn(Play.Fight().WinRunes("DEFENSE"));
        Assert.Equal(new[] { "DEFENSE |||" }, Buffs(game));
        NextTurn(game.WinRunes("ATTACK"));
        Assert.Equal(new[] { "DEFENSE ||", "ATTACK |||" }, Buffs(game));
        // Each buff keeps three marks over its first turn and then loses one per turn, so DEFENSE
        // reaches one mark and ATTACK two.
        NextTurn(game.Run("click Items", "wait 0.1", "click Slot1"));
        Assert.Equal(new[] { "DEFENSE |", "ATTACK ||" }, Buffs(game));
        // Winning ATTACK again resets it to three marks and leaves DEFENSE at one. The next turn
        // removes DEFENSE, while the refreshed ATTACK keeps three marks through its new first
        // turn.
        game.WinRunes("ATTACK").Run("wait 2");
        Assert.Equal(new[] { "DEFENSE |", "ATTACK |||" }, Buffs(game));
        NextTurn(game);
        Assert.Equal(new[] { "ATTACK |||" }, Buffs(game));
    }

    [Fact]
    public void SwapMovesTheFightOrderOnAndTheWarningBecomesTheNextFightsWarning()
    {
        var game = Play.Fight().WinRunes("SWAP");
        var shown = false;
        Assert.True(Until(game, () =>
        {
            // |= records whether the swapped warning was ever shown, since it may already be
            // replaced by the time FlyByFight appears.
            shown |= Shown(game) == "Wings beat above.\nJump the dragon's dive.";
            return game.Find("FlyByFight(Clone)") != null;
        }, 12));
        Assert.Null(game.Find("LightningFight(Clone)"));
        Assert.True(shown);
    }

    [Fact]
    public void TheWarningIsReplacedByALongerTextAndThatTextIsReplacedAgain()
    {
        var game = Play.Fight();
        var info = game.Get<TypingText>("InfoText");
        // A longer text and then a shorter one replace the warning while it is typing; each must
        // end up shown in full with no exception event.
        info.ReplaceText("One\nTwo\nThree");
        game.Run("wait 2");
        Assert.Equal("One\nTwo\nThree", Shown(game));

        info.ReplaceText("Four\nFive");
        game.Run("wait 2");
        Assert.Equal("Four\nFive", Shown(game));
        Assert.DoesNotContain(Play.Events, e => e.StartsWith("exception"));
    }
}
