/*
 * An item asset. Description adds a heal line, so a heal of 5 appends a new line reading "+5
 * Health".
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/Item")]
public class ItemSO : ScriptableObject
{
    [SerializeField] private string _itemName;
    [SerializeField] private string _itemDescription;
    [SerializeField] private int _itemHealAmount;
    public string Name => _itemName;
    public string Description => _itemDescription + $"\n+{_itemHealAmount} Health";
    public int HealAmount => _itemHealAmount;
}
