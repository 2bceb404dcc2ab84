/*
 * Checks the Items menu. A slot click uses the item at the scroll offset plus the slot, and
 * healing is capped at the maximum HP. Scrolling stops at both ends and moves the thumb. The empty
 * store and a store with fewer items than slots are also covered. Slots reads the three slot
 * texts, and one test edits the item manager's private store by reflection.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

public class ItemTests
{
    private static string Text(Game game, string name) => game.Get<TMP_Text>(name).text;

    private static string[] Slots(Game game) => new[] { "Slot1", "Slot2", "Slot3" }.Select(s => Text(game, s)).ToArray();

    [Fact]
    public void ClickedSlotUsesTheItemAtScrollOffsetPlusSlotAndHealsUpToTheMaximum()
    {
        var game = Play.Fight("click Items", "wait 0.1", "click Slot1", "wait 0.6");
        Assert.Equal("Used Apple\n+5 HP", Text(game, "InfoText"));
        Assert.Equal("HP: 20/20", Text(game, "HpPanel"));

        // After the Apple is used, the store holds Bread, Honey Cake, Potion and Elixir. Three
        // downs go from Slot1 to Slot3 and then scroll the offset to 1, so Slot2 is item 1 + 1 =
        // 2, the Potion. It heals from the 10 HP left by the lightning fight to 18.
        game.Run("wait 12.5", "click Items", "wait 0.1", "nav down", "nav down", "nav down", "wait 0.1", "click Slot2", "wait 0.6");
        Assert.Equal("Used Potion\n+8 HP", Text(game, "InfoText"));
        Assert.Equal("HP: 18/20", Text(game, "HpPanel"));

        game.Run("wait 3.5");
        Assert.NotNull(game.Find("Player"));
        Assert.NotNull(game.Find("FlyByFight(Clone)"));
    }

    [Fact]
    public void ScrollingStopsAtTheEndAndTheStartAndMovesTheThumb()
    {
        var game = Play.Fight("click Items", "wait 0.1", "nav down", "nav down");
        var thumb = game.Get<RectTransform>("ScrollThumb");
        // Five downs in all go Slot1, Slot2, Slot3, offset 1, offset 2. The fifth is ignored
        // because the maximum offset for five items in three slots is 2, and the thumb then sits
        // at -48.
        game.Run("nav down", "wait 0.1", "nav down", "wait 0.1", "nav down", "wait 0.1");
        Assert.Equal(new[] { "Honey Cake", "Potion", "Elixir" }, Slots(game));
        Assert.Equal("Slot3", Play.Selected());
        Assert.Equal(-48, thumb.anchoredPosition.y);

        // Five ups go Slot2, Slot1, offset 1, offset 0, and the last is ignored; the thumb returns
        // to 0 and the description follows the Apple.
        game.Run("nav up", "nav up", "nav up", "wait 0.1", "nav up", "wait 0.1", "nav up", "wait 1.1");
        Assert.Equal(new[] { "Apple", "Bread", "Honey Cake" }, Slots(game));
        Assert.Equal("Slot1", Play.Selected());
        Assert.Equal(0, thumb.anchoredPosition.y);
        Assert.Equal("A crisp red apple.\n+5 Health", Text(game, "Description"));
    }

    [Fact]
    public void EmptyStoreShowsTheEmptyTextAnEmptyDescriptionAndSelectsNothing()
    {
        var game = Play.Fight();
        // Five item turns use up all five items, after which the menu must show only Slot1 with
        // the empty text.
        for (var turn = 0; turn < 5; turn++)
        {
            game.Run("click Items", "wait 0.1", "click Slot1", "wait 13.5");
        }
        game.Run("click Items", "wait 0.5");

        Assert.Equal("No items left", Text(game, "Slot1"));
        Assert.Null(game.Find("Slot2"));
        Assert.Equal("", Text(game, "Description"));
        Assert.Null(Play.Selected());

        // Clicking, navigating and reselecting the empty slot must change nothing and raise no
        // exception event.
        game.Run("click Slot1", "nav down", "wait 0.1", "select Slot1", "nav up", "wait 0.1");
        Assert.Equal("No items left", Text(game, "Slot1"));
        Assert.DoesNotContain(Play.Events, e => e.StartsWith("exception"));
    }

    [Fact]
    public void FewerItemsThanSlotsHideTheScrollbarAndScrollingKeepsTheBottomSlot()
    {
        var game = Play.Fight();
        var store = (ItemStoreSO)typeof(ItemManager).GetField("_itemStore", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(game.Get<ItemManager>("ItemManager"));
        // Removing three of the five items leaves two, fewer than the three slots: there must be
        // no thumb, and two downs must stop at Slot2.
        store.Items.RemoveRange(0, 3);
        game.Run("click Items", "wait 0.1", "nav down", "nav down", "wait 0.1");

        Assert.Null(game.Find("ScrollThumb"));
        Assert.Equal("Slot2", Play.Selected());
        Assert.DoesNotContain(Play.Events, e => e.StartsWith("exception"));
    }
}
