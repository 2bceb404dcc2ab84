/*
 * Checks the fight menu at scene start. The tutorial stops time and keeps Attack off until Any is
 * pressed, and an Esc pair around it does not dismiss it. The menu then opens on Attack and types
 * the next fight's warning. Back closes a submenu only while the menu is open and the game is not
 * paused.
 */
using TMPro;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TutorialStopsTimeUntilAnyThenTheBarOpensOnAttackAndTypesTheWarning()
    {
        var game = Play.Start(2, "wait 2.5");
        Assert.NotNull(game.Find("MenuTutorial(Clone)"));
        Assert.Contains("timeScale 0 ", game.Look());
        Assert.Contains("Attack: button (off)", game.Look());

        // An Any press between two Esc presses must leave the tutorial up and time stopped.
        game.Run("press Esc", "release Esc", "press Any", "release Any", "wait 0.5", "press Esc", "release Esc", "wait 0.5");
        Assert.NotNull(game.Find("MenuTutorial(Clone)"));
        Assert.Contains("timeScale 0 ", game.Look());

        game.Run("press Any", "release Any", "wait 0.5");
        var warning = game.Get<FightManager>("FightManager").GetNextFightText();
        var typed = game.Get<TMP_Text>("InfoText").text;
        Assert.Null(game.Find("MenuTutorial(Clone)"));
        Assert.Contains("timeScale 1 selected Attack", game.Look());
        Assert.Contains("Attack: button\n", game.Look());
        // Half a second after Any, the warning must be partly typed: at least one character but
        // not all of them, and a prefix of the full text. Two seconds later it must be complete.
        Assert.InRange(typed.Length, 1, warning.Length - 1);
        Assert.StartsWith(typed, warning);

        game.Run("wait 2");
        Assert.Equal(warning, game.Get<TMP_Text>("InfoText").text);
    }

    [Fact]
    public void BackClosesASubmenuOnlyWhileTheMenuIsOpenAndNotPaused()
    {
        var game = Play.Start(2, "wait 1", "press Back", "release Back", "wait 2", "press Any", "release Any", "wait 3");
        game.Run("click Attack", "press Esc", "release Esc", "press Back", "release Back", "wait 0.1");
        Assert.NotNull(game.Find("Triple Slash"));
        // Neither the Back pressed before the tutorial ended nor the Back pressed after Esc may
        // play the back sound or close the submenu.
        Assert.DoesNotContain(Play.Events, e => e.Contains("ui-back"));

        // The second Esc undoes the first; Back then closes Triple Slash's submenu, reselects
        // Attack and plays the back sound once.
        game.Run("press Esc", "release Esc", "press Back", "release Back", "wait 0.1");
        Assert.Null(game.Find("Triple Slash"));
        Assert.Contains("selected Attack", game.Look());
        Assert.Single(Play.Events, e => e.Contains("ui-back"));
    }
}
