/*
 * Player health, kept between 0 and MaxHp by Damage and Heal. OnDeath fires only when HP moves
 * from above zero to zero.
 */
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/PlayerHP")]
public class PlayerHpSo : ScriptableObject
{
    private int _hp;

    [SerializeField] private int _maxHp = 20;
    public int MaxHp => _maxHp;

    public int Hp
    {
        get => _hp;
        private set
        {
            // Checking the previous value means further damage at 0 does not raise OnDeath again.
            var wasAlive = _hp > 0;
            _hp = value;
            
            if (_hp <= 0 && wasAlive)
            {
                OnDeath();
            }
        }
    }

    public void Damage(int dmg)
    {
        Hp = Mathf.Max(0, Hp - dmg);
    }

    public void Heal(int heal)
    {
        Hp = Mathf.Min(MaxHp, Hp + heal);
    }

    public event Action OnDeath;

    public void ResetHealth()
    {
        // Resetting from 0 goes up, so it never triggers OnDeath.
        Hp = MaxHp;
    }
}
