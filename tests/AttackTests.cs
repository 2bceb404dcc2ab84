/*
 * Drives fights through the Play helpers to check the attack quick-time events: a Triple Slash key
 * pressed inside its window, presses that are early, wrong or late, a Bow Shot mash at two rates
 * or with wrong keys, and the damage under the attack buff. Each case starts a fresh fight through
 * Attack, then reads the result from the Look dump, named UI objects and Play.Events.
 */
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine.UI;
using Xunit;

public class AttackTests
{
    /// <summary>
    /// Leaves the game 1.7 seconds after the move is clicked, with an Any press in between; each
    /// test adds its own wait from there to reach a QTE window.
    /// </summary>
    private static Game Attack(Game game, string name) =>
        game.Run("click Attack", "click " + name, "wait 1.6", "press Any", "release Any", "wait 0.1");

    private static void Press(Game game, string key) => game.Run("press " + key, "release " + key);

    private const string Hit = "#00B000", Miss = "#E60000";

    /// <summary>
    /// Finds the Look line that starts with the QTE name plus Key and takes the six-digit hex
    /// colour that ends it. The result is an empty string when the line ends otherwise, and First
    /// throws when there is no such line.
    /// </summary>
    private static string Colour(Game game, string qte) =>
        Regex.Match(game.Look().Split('\n').First(l => l.StartsWith(qte + "Key:")), "#[0-9A-F]{6}$").Value;

    private static float DragonHp(Game game) => game.Get<Slider>("DragonHpLeft").value;

    [Fact]
    public void AHitLowersTheDragonsHpByItsDamage()
    {
        // Adding 1.3 seconds to Attack's 1.7 puts the key press 3.0 seconds after the click, which
        // must fall inside Qte1's window.
        var game = Attack(Play.Fight(), "Triple Slash").Run("wait 1.3");
        Press(game, game.Key("Qte1"));
        Assert.Equal(Hit, Colour(game.Run("wait 0.1"), "Qte1"));
        game.Run("wait 0.5");
        Assert.Equal("Damage1: text \"10\"", game.Look().Split('\n').First(l => l.StartsWith("Damage1")));
        Assert.Contains("animator Effect1: trigger Fire", Play.Events);
        game.Run("wait 1");
        // The slider starts at 1, as the miss test below asserts, so 0.9 means the 10 damage shown
        // took a tenth of it; the comparison is to two decimals.
        Assert.Equal(0.9f, DragonHp(game), 2);
    }

    [Fact]
    public void EarlyWrongAndLatePressesEachMissAndEndTheTripleSlash()
    {
        // Each pair is the wait after Attack and the key shift. 0.9 presses at 2.6 seconds, too
        // early. 1.4 presses at 3.1 seconds, but shift 1 picks the next action in the UP, LEFT,
        // DOWN, RIGHT cycle, so the key is wrong. 2.1 presses at 3.8 seconds, too late.
        foreach (var (wait, shift) in new[] { ("0.9", 0), ("1.4", 1), ("2.1", 0) })
        {
            var game = Attack(Play.Fight(), "Triple Slash").Run("wait " + wait);
            Press(game, game.Key("Qte1", shift));
            Assert.Equal(Miss, Colour(game.Run("wait 0.1"), "Qte1"));
            // A miss must end the move: Qte2 never appears, the player is back within 2.5 seconds,
            // and the dragon's HP is unchanged.
            Assert.Null(game.Find("Qte2"));
            game.Run("wait 2.5");
            Assert.NotNull(game.Find("Player"));
            Assert.Equal(1f, DragonHp(game));
        }
    }

    [Fact]
    public void AMashTooSlowOrWithThreeWrongKeysFailsAndTheBowShotGoesOn()
    {
        // Presses every 0.2 seconds are expected to complete the mash, turning it to Hit and
        // dealing 15 damage. Presses every 0.5 seconds must fail it, leaving the damage text
        // empty.
        foreach (var (interval, hit) in new[] { (0.2f, true), (0.5f, false) })
        {
            var game = Attack(Play.Fight(), "Bow Shot");
            var key = game.Key("MashQte");
            // Stops after about 3.2 seconds of pressing, or earlier as soon as ShotQte appears,
            // which the test needs in both cases.
            for (var t = 0f; t < 3.2f && game.Find("ShotQte") == null; t += interval)
            {
                Press(game, key);
                game.Run("wait " + interval);
            }
            Assert.Equal(hit ? Hit : Miss, Colour(game, "MashQte"));
            Assert.Equal(hit ? "15" : "", game.Get<TMP_Text>("Damage1").text);
            Assert.NotNull(game.Find("ShotQte"));
        }
        var wrong = Attack(Play.Fight(), "Bow Shot");
        var other = wrong.Key("MashQte", 1);
        // Two wrong keys leave the colour blank; only the third turns it to Miss.
        Press(wrong, other);
        Press(wrong, other);
        Assert.Equal("", Colour(wrong.Run("wait 0.1"), "MashQte"));
        Press(wrong, other);
        Assert.Equal(Miss, Colour(wrong.Run("wait 0.1"), "MashQte"));
    }

    [Fact]
    public void AnAttackBuffMakesAHitDealFiveThirdsOfItsDamage()
    {
        var game = Play.Fight().WinRunes("ATTACK").Run("wait 16");
        Attack(game, "Triple Slash").Run("wait 1.3");
        Press(game, game.Key("Qte1"));
        game.Run("wait 0.7");
        // Five thirds of 10 is 16.67, and the expected text is 16, so the fraction is dropped. The
        // slider then falls by 0.16, from 1 to 0.84.
        Assert.Equal("16", game.Get<TMP_Text>("Damage1").text);
        game.Run("wait 1");
        Assert.Equal(0.84f, DragonHp(game), 2);
    }
}
