/*
 * Checks the pause menu. Settings changed there are saved and applied again when the game restarts
 * with the same prefs folder. Pausing freezes time and ignores a jump press, while movement held
 * through the pause takes effect after resuming.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests
{
    [Fact]
    public void SettingsAreSavedAndAppliedAtTheNextStart()
    {
        Play.Start(2, "wait 0.5", "press Esc", "release Esc", "click Settings", "wait 0.1", "set Volume 0.2", "click Fullscreen", "click Back");
        // A volume of 0.2 becomes 20·log10(0.2) = -13.98, so the slider's linear value reaches the
        // mixer in decibels.
        Assert.Contains("mixer MasterVolume = -13.98", Play.Events);
        Assert.Contains("screen 1920x1080 fullscreen False", Play.Events);
        Assert.Contains("prefs saved", Play.Events);

        // Restart keeps the PlayerPrefs folder from Start, so the second run reads what the first
        // one saved.
        var game = Play.Restart(2, "wait 0.1");
        Assert.Contains("mixer MasterVolume = -13.98", Play.Events);
        Assert.Contains("screen 1920x1080 fullscreen False", Play.Events);
        game.Run("press Esc", "release Esc", "click Settings", "wait 0.1");
        Assert.Equal(0.2f, game.Get<Slider>("Volume").value, 3);
        Assert.Contains("Fullscreen: toggle off", game.Look());
    }

    [Fact]
    public void PauseStopsTimeAndInputAndResumeGivesThemBack()
    {
        var game = Play.Fight("click Items", "wait 0.1", "click Slot1", "wait 4");
        var player = game.Find("Player").transform;
        var time = Time.time;
        game.Run("press Esc", "release Esc", "press Jump", "release Jump", "press Move 1", "wait 1");
        Assert.Contains("timeScale 0 selected Resume", game.Look());
        // Time.time must not advance during the second of pause.
        Assert.Equal(time, Time.time);

        game.Run("press Esc", "release Esc", "wait 0.5");
        Assert.Contains("timeScale 1 ", game.Look());
        Assert.True(player.position.x > 1);
        // The Jump pressed while paused must not turn into a jump after resuming.
        Assert.DoesNotContain(Play.Events, e => e.StartsWith("sound Player: jump"));

        game.Run("press Jump", "wait 0.2", "release Jump");
        Assert.Contains(Play.Events, e => e.StartsWith("sound Player: jump"));
    }
}
