using System;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using Xunit;

public class RuneTests
{
    private static Game Runes(Game game, string kind) =>
        game.Run("click Runes", "click " + kind, "wait 1.6", "press Any", "release Any", "wait 1.1");

    private static string[] Names(Game game, string sprite) => Regex.Matches(game.Look(), $@"^(Rune(#\d+)?): sprite {sprite}", RegexOptions.Multiline)
        .Select(m => m.Groups[1].Value).ToArray();

    private static Game Click(Game game, string kind) => game.Run(Names(game, kind + "-").Select(n => "click " + n).ToArray());

    private static string[] Buffs(Game game) => Regex.Matches(game.Look(), @"^BuffItem\(Clone\)(#\d)?: text ""([^""]*)""", RegexOptions.Multiline)
        .Select(m => m.Groups[2].Value).ToArray();

    private static bool Until(Game game, Func<bool> done, float seconds = 30)
    {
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
        var game = Click(Runes(Play.Fight(), "DEFENSE"), "defense");
        Assert.Equal(4, Regex.Matches(game.Look(), @"^Find\d: sprite defense-\d \[rune-found\]", RegexOptions.Multiline).Count);
        game.Run("wait 2");
        Assert.Contains("\nBuffItem(Clone): text \"DEFENSE |||\" #3366E6\nBuffIcon: image buff-defense\n", game.Look());
    }

    [Fact]
    public void EachWrongRuneCostsTimeOnceAndTheTimeRunningOutGivesNoBuff()
    {
        var game = Runes(Play.Fight(), "SPEED");
        var wrong = Names(game, "(attack|swap)-");
        game.Run("click " + wrong[0], "click " + wrong[0], "click " + wrong[1], "wait 3.8");
        Assert.DoesNotContain("vfx FailVfx: on", Play.Events);
        game.Run("wait 0.8");
        Assert.Contains("vfx FailVfx: on", Play.Events);
        game.Run("wait 3");
        Assert.Null(game.Find("BuffPanel"));
        Assert.NotNull(game.Find("LightningFight(Clone)"));
    }

    [Fact]
    public void BuffsLoseAMarkEachTurnAfterTheFirstGoWhenSpentAndRefresh()
    {
        var game = NextTurn(Click(Runes(Play.Fight(), "DEFENSE"), "defense"));
        Assert.Equal(new[] { "DEFENSE |||" }, Buffs(game));
        NextTurn(Click(Runes(game, "ATTACK"), "attack"));
        Assert.Equal(new[] { "DEFENSE ||", "ATTACK |||" }, Buffs(game));
        NextTurn(game.Run("click Items", "wait 0.1", "click Slot1"));
        Assert.Equal(new[] { "DEFENSE |", "ATTACK ||" }, Buffs(game));
        Click(Runes(game, "ATTACK"), "attack").Run("wait 2");
        Assert.Equal(new[] { "DEFENSE |", "ATTACK |||" }, Buffs(game));
        NextTurn(game);
        Assert.Equal(new[] { "ATTACK |||" }, Buffs(game));
    }

    [Fact]
    public void SwapMovesTheFightOrderOnAndTheWarningBecomesTheNextFightsWarning()
    {
        var game = Click(Runes(Play.Fight(), "SWAP"), "swap");
        var text = () => string.Join("\n", Regex.Replace(game.Find("InfoText")?.GetComponent<TMP_Text>().text ?? "", "<[^>]*>", "")
            .Split('\n').Select(l => l.TrimEnd()));
        var shown = false;
        Assert.True(Until(game, () =>
        {
            shown |= text() == "Wings beat above.\nJump the dragon's dive.";
            return game.Find("FlyByFight(Clone)") != null;
        }, 12));
        Assert.Null(game.Find("LightningFight(Clone)"));
        Assert.True(shown);
    }
}
