/*
 * Two xUnit tests drive the title scene through the Play harness with scripted input and waits.
 * They check the text fields, the recorded sound, animator and scene events, and which objects
 * exist. Each test starts scene 0.
 */
using System.Linq;
using TMPro;
using Xunit;

public class TitleTests
{
    [Fact]
    public void StoryIsTypedThenShrunkAndOnlyThenAnyLoadsTheIntroOnce()
    {
        var game = Play.Start(0);
        var story = game.Get<TMP_Text>("StoryFore").text;
        game.Run("press Any", "release Any", "wait 4");
        var typed = game.Get<TMP_Text>("StoryBack").text;
        // After four seconds the typing must be partway through: at least one character shown, but
        // not the whole story.
        Assert.InRange(typed.Length, 1, story.Length - 1);
        Assert.StartsWith(typed, story);

        game.Run("wait 4");
        Assert.All(new[] { "StoryBack", "StoryCenter", "StoryFore" }, n => Assert.Equal(story, game.Get<TMP_Text>(n).text));
        // One type sound per character, so a story of n characters logs exactly n events.
        Assert.Equal(story.Length, Play.Events.Count(e => e == "sound TitleManager: type volume 1"));
        Assert.Null(game.Find("Dog"));

        game.Run("wait 2", "press Any", "release Any");
        // The shrunk text is compared literally rather than derived from the story.
        Assert.Equal("H\nU\nS\nH\n", game.Get<TMP_Text>("StoryCenter").text);
        Assert.NotNull(game.Find("Dog"));

        game.Run("wait 2", "press Any", "release Any", "wait 0.1", "press Any", "release Any", "wait 0.1");
        Assert.Contains("animator Canvas: trigger Start", Play.Events);
        // Single ensures that the two Any presses load Intro only once.
        Assert.Single(Play.Events, e => e == "scene loaded: Intro (1)");
        Assert.StartsWith("scene Intro (1)", game.Look());
    }

    [Fact]
    public void AStoryEndingInALineBreakKeepsTheEmptyLineAndStillContinues()
    {
        var game = Play.Start(0);
        // Editing StoryFore before any wait changes the story, so the extra line break must reach
        // StoryCenter as an empty last line.
        game.Get<TMP_Text>("StoryFore").text += "\n";
        game.Run("wait 11");
        Assert.Equal("H\nU\nS\nH\n\n", game.Get<TMP_Text>("StoryCenter").text);

        game.Run("wait 2", "press Any", "release Any", "wait 0.1");
        Assert.Single(Play.Events, e => e == "scene loaded: Intro (1)");
    }
}
