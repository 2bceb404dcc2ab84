/*
 * Inventory of items. Items is null until ResetItems copies the start array into a new list. Using
 * items therefore changes only that list, never the serialized array.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/ItemStore")]
public class ItemStoreSO : ScriptableObject
{
    public List<ItemSO> Items { get; private set; }

    [SerializeField] private ItemSO[] _startItems;
    [SerializeField] private string _noItemsText;
    [SerializeField, Multiline] private string _consumedText;
    public int ItemCount => Items.Count;
    public string NoItemsText => _noItemsText;

    public ItemSO UseItem(int idx)
    {
        // Removes and returns the item, and every later index moves down by one.
        var item = Items[idx];
        Items.RemoveAt(idx);
        return item;
    }

    public string FormatConsumedText(ItemSO item)
    {
        // _consumedText is a format string: {0} is the item name and {1} is the heal amount.
        return string.Format(_consumedText, item.Name, item.HealAmount);
    }

    public void ResetItems()
    {
        Items = new List<ItemSO>(_startItems);
    }
}
