using System;
using UnityEngine;

/// <summary>
/// Controls the player's life during a dodge fight. It stays hidden with input off until Spawn, and
/// Despawn hides it again and clears buffs. Hit applies damage with an invulnerability window and a
/// defense halving, updates the health slider and raises OnHurt for the animation and audio
/// controllers.
/// </summary>
public class Player : MonoBehaviour
{
    [Space]
    [SerializeField]
    private float _invulnerableTime = 1f;
    
    [SerializeField]
    private PlayerHpSo _hpSo;

    [SerializeField]
    private SmoothSlider _healthSlider;

    public event Action OnHurt;

    public float InvulnerableTime => _invulnerableTime;
    
    private PlayerController _playerController;
    private UnityEngine.InputSystem.PlayerInput _input;

    private float _invulnerableTimer;

    private bool _hasDefenseBuff;

    private void Start()
    {
        _playerController = GetComponent<PlayerController>();
        _input = GetComponent<UnityEngine.InputSystem.PlayerInput>();
        _input.enabled = false;
        
        gameObject.SetActive(false);
    }

    public void Spawn(Vector2 pos)
    {
        // The float cast avoids integer division: 3 of 10 hp gives 0.3, not 0.
        _healthSlider.SetNow((float)_hpSo.Hp / _hpSo.MaxHp);

        transform.position = pos;
        _input.enabled = true;
        
        gameObject.SetActive(true);
    }

    public void Despawn()
    {
        _input.enabled = false;

        gameObject.SetActive(false);
        
        // Buffs last only one spawn, because each fight applies them again.
        _hasDefenseBuff = false;
        _playerController.HasSprintBuff = false;
    }

    public void ApplyBuff(Buff buff)
    {
        if (buff.Type == BuffType.DEFENSE)
        {
            _hasDefenseBuff = true;
        }
        else if (buff.Type == BuffType.SPEED)
        {
            _playerController.HasSprintBuff = true;
        }
    }
    
    public void Hit(int damage)
    {
        // A hit counts only when more than _invulnerableTime has passed since the last one. With 1
        // s and a last hit at 5.0, a hit at 5.8 is ignored and one at 6.1 counts. Because the
        // timer starts at 0, hits are also ignored until Time.time passes _invulnerableTime.
        if (Time.time - _invulnerableTime > _invulnerableTimer)
        {
            // Integer division rounds down, so 5 damage with defense becomes 2.
            _hpSo.Damage(_hasDefenseBuff ? damage / 2 : damage);
            _invulnerableTimer = Time.time;
            
            _healthSlider.Set((float)_hpSo.Hp / _hpSo.MaxHp);
            
            OnHurt?.Invoke();
        }
    }
}
