/*
 * Covers the intro scene. Movement is ignored for the first 12.5 seconds, after which the player
 * runs right past the sleeping dog and the hushing dragon into the fight scene. One press gives
 * one jump, and an early release gives a lower rise. A jump starts only on the ground or shortly
 * after leaving it.
 */
using System;
using System.Linq;
using Xunit;

public class IntroTests
{
    [Fact]
    public void PlayerWaitsForTheDogThenWalksPastTheHushIntoTheFight()
    {
        var game = Play.Start(1, "press Move 1", "wait 12.5", "release Move");
        Assert.Equal(0f, game.Find("Player").transform.position.x, 2);
        Assert.DoesNotContain("\nPlayer:", game.Look());

        game.Run("wait 1", "press Move 1", "wait 2");
        Assert.True(game.Find("Player").transform.position.x > 5);
        Assert.Null(game.Find("SleepingDog"));
        Assert.Contains("animator Player: state Player_Run_Right", Play.Events);
        Assert.Contains(Play.Events, e => e.StartsWith("sound Player: step"));

        game.Run("wait 10");
        // Single rather than Contains: the hush must play exactly once as the player passes.
        Assert.Single(Play.Events, e => e == "animator HushingDragon: trigger Hush");
        Assert.Contains("animator TransitionCanvas: trigger Start", Play.Events);
        Assert.Contains("animator TransitionDragon: trigger Start", Play.Events);
        Assert.Contains("scene loaded: Fight (2)", Play.Events);
    }

    [Fact]
    public void OnePressMakesOneJumpAndAnEarlyReleaseCutsTheRise()
    {
        var game = Play.Start(1, "wait 13.5", "press Jump");
        // Samples 90 frames while Jump stays held. The next measurement releases Jump, presses it
        // again for only 0.1 seconds and samples 60 frames.
        var held = Peak(game, 1.5f);
        game.Run("release Jump", "press Jump", "wait 0.1", "release Jump");
        var cut = Peak(game, 1);

        // Two jump sounds for two presses. The held jump must peak between 2 and 3, and the cut
        // jump above 0.5 but at most 70% of the held peak.
        Assert.Equal(2, Jumps());
        Assert.InRange(held, 2, 3);
        Assert.InRange(cut, 0.5f, held * 0.7f);
    }

    [Fact]
    public void JumpStartsOnlyFromTheGroundOrWithinCoyoteTime()
    {
        var game = Play.Start(1, "wait 13.5", "press Move -1");
        var player = game.Get<PlayerController>("Player");
        // Steps one frame at a time until the player walks off the edge, so that the following
        // wait is measured from the moment it left the ground.
        while (player.Grounded)
        {
            game.Wait(1 / 60f);
        }
        // A press 0.05 seconds after leaving the ground must still jump; a press 0.8 seconds
        // later, in the air, must not.
        game.Run("wait 0.05", "press Jump", "wait 0.1", "release Jump");
        Assert.Equal(1, Jumps());

        game.Run("wait 0.8", "press Jump", "wait 0.3", "release Jump");
        Assert.False(player.Grounded);
        Assert.Equal(1, Jumps());
    }

    private static float Peak(Game game, float seconds)
    {
        var peak = float.MinValue;
        // Runs seconds × 60 frames of 1/60 second each; starting at float.MinValue lets the first
        // height replace it.
        for (var i = 0; i < seconds * 60; i++)
        {
            game.Wait(1 / 60f);
            peak = Math.Max(peak, game.Find("Player").transform.position.y);
        }
        return peak;
    }

    private static int Jumps() => Play.Events.Count(e => e == "sound Player: jump volume 1");
}
