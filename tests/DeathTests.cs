/*
 * Plays a fight until the player dies, then checks the death screen, the time stop and the Retry
 * selection. Retry must reload the fight scene with full player HP, full dragon HP, the Apple back
 * in the first slot and no tutorial.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeathTests
{
    [Fact]
    public void DeathStopsTimeWithRetrySelectedAndRetryRestoresAFullFightWithoutTutorials()
    {
        var game = Play.Fight("click Items", "wait 0.1", "click Slot1", "wait 13.5",
            "click Attack", "click Triple Slash", "wait 2", "press Any", "release Any", "wait 1.5");
        var key = game.Key("Qte1");
        game.Run($"press {key}", $"release {key}", "wait 14", "click Attack", "click Triple Slash", "wait 14");

        Assert.Equal("You died.", game.Get<TMP_Text>("DeathCanvas").text);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Retry", Play.Selected());
        // The single hit landed before death leaves the dragon at 0.9, which Retry must restore to
        // 1.
        Assert.Equal(0.9f, game.Get<Slider>("DragonHpLeft").value, 2);

        game.Run("click Retry", "wait 3");
        // Events is cleared only when a run starts, so the scene load from the initial start and
        // the one from Retry are both counted.
        Assert.Equal(2, Play.Events.Count(e => e == "scene loaded: Fight (2)"));
        Assert.Null(game.Find("MenuTutorial(Clone)"));
        Assert.Equal(1f, Time.timeScale);

        game.Run("wait 1", "click Items", "wait 0.1");
        Assert.Equal("HP: 20/20", game.Get<TMP_Text>("HpPanel").text);
        Assert.Equal(1f, game.Get<Slider>("DragonHpLeft").value);
        Assert.Equal("Apple", game.Get<TMP_Text>("Slot1").text);
    }
}
