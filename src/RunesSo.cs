/*
 * An asset holding the rune prefab and its sprites. SpriteCount is the sprite array's length.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/Runes")]
public class RunesSo : ScriptableObject
{
    [SerializeField] private Rune _runePrefab;
    [SerializeField] private Sprite[] _runeSprites;

    public Rune RunePrefab => _runePrefab;
    /// <summary>
    /// Returns the serialized array itself, so writing to its elements changes the asset's data.
    /// </summary>
    public Sprite[] RunesSprites => _runeSprites;
    public int SpriteCount => _runeSprites.Length;
}
