/*
 * Shared dragon health. Setting Hp stores the value without clamping and raises OnHpChange.
 * Enraged and Dead are derived from the current HP against the threshold and zero.
 */
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/DragonHP")]
public class DragonHpSo : ScriptableObject
{
    private int _hp;
    private bool _alreadyEnraged;

    [SerializeField] private int _maxHp = 100;
    [SerializeField] private int _enragedThreshold = 50;

    public int MaxHp => _maxHp;

    public int Hp
    {
        get => _hp;
        set
        {
            _hp = value;
            OnHpChange?.Invoke(_hp);
        }
    }

    public bool Enraged => _hp <= _enragedThreshold;
    /// <summary>
    /// The getter changes state: it returns true only on the first read after HP drops to the
    /// threshold or below. For example, after 60 → 40 the first read is true and the next is false.
    /// Rising above the threshold re-arms it.
    /// </summary>
    public bool JustEnraged
    {
        get
        {
            var ret = Enraged && !_alreadyEnraged;
            _alreadyEnraged = Enraged;
            return ret;
        }
    }

    public bool Dead => _hp <= 0;

    public event Action<int> OnHpChange;

    public void ResetHealth()
    {
        // Going through the Hp setter raises OnHpChange with the full value.
        Hp = _maxHp;
        _alreadyEnraged = false;
    }
}
