/*
 * Runs a chain of quick-time events taken from this object's children, one at a time, and applies
 * their damage to the shared dragon HP asset. Start gathers the child Qte, AttackEffect and
 * DamageNumber components into separate arrays that are all read at the same index, so the
 * children must line up in order. It also gives each event a random key, hides the events and
 * schedules the first one. Each event calls back into OnEventComplete, which either chains
 * NextEvent or ends early. End waits, raises OnEnd, and then destroys the whole attack object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;
using Random = UnityEngine.Random;

public class Attack : MonoBehaviour
{
    public event Action OnEnd;
    private Qte[] _events;
    private AttackEffect[] _effects;
    private DamageNumber[] _damageNumbers;
    public PlayerInput Input { get; private set; }

    [SerializeField] private DragonHpSo _dragonHp;
    [SerializeField] private bool _requireAll = false;

    /// <summary>
    /// Starts at -1 so that the first NextEvent moves it to index 0.
    /// </summary>
    private int _currentEvent = -1;
    private QteMetrics.QteKey[] _keys;
    private bool _hasAttackBuff;

    public void SetAttackBuff()
    {
        _hasAttackBuff = true;
    }

    private void Start()
    {
        _events = GetComponentsInChildren<Qte>();
        _effects = GetComponentsInChildren<AttackEffect>();
        _damageNumbers = GetComponentsInChildren<DamageNumber>();
        Input = GetComponent<PlayerInput>();

        _keys = new QteMetrics.QteKey[_events.Length];
        for (var i = 0; i < _events.Length; i++)
        {
            _events[i].SetAttack(this);
            _events[i].gameObject.SetActive(false);
            do
            {
                // Random.Range with int arguments excludes its maximum, so the +1 lets RIGHT be
                // picked. The loop only rerolls a repeat of the previous key: UP, UP is rerolled,
                // but UP, LEFT, UP is allowed.
                _keys[i] = (QteMetrics.QteKey)Random.Range(0, (int)QteMetrics.QteKey.RIGHT + 1);
            } while (i > 0 && _keys[i] == _keys[i - 1]);
        }

        StartCoroutine(NextEvent());
    }

    public void OnEventComplete(int dmg)
    {
        var initEnraged = _dragonHp.Enraged;
        
        if (dmg > 0)
        {
            if (_hasAttackBuff)
            {
                // Integer math with the multiply first, so 30 becomes 150 / 3 = 50 and 7 becomes
                // 35 / 3 = 11.
                dmg = dmg * 5 / 3;
            }
            _damageNumbers[_currentEvent].SetNumber(dmg);
            _dragonHp.Hp -= dmg;
        }

        // A zero-damage success still plays the effect. Only the failure value of -1 skips it.
        if (dmg >= 0)
        {
            _effects[_currentEvent].Fire();
        }

        // The attack ends early when a hit pushes the dragon across the enrage threshold or kills
        // it, or when any event fails and _requireAll is set. initEnraged is read before the HP
        // change, so an attack made while the dragon is already enraged does not stop the chain.
        if (dmg > 0 && (
            (!initEnraged && _dragonHp.Enraged) || _dragonHp.Dead
            ) ||
            (dmg < 0 && _requireAll))
        {
            StartCoroutine(End(_damageNumbers[_currentEvent].MinDisplayTime));
        }
        else
        {
            StartCoroutine(NextEvent());
        }
    }

    private IEnumerator NextEvent()
    {
        yield return new WaitForSeconds(0.01f);
        
        // Once the last event has finished, the attack waits as long as that event's damage number
        // needs, then ends.
        if (_currentEvent + 1 >= _events.Length)
        {
            StartCoroutine(End(_damageNumbers[_currentEvent].MinDisplayTime));
            yield break;
        }

        _currentEvent += 1;
        _events[_currentEvent].Begin(_keys[_currentEvent]);
    }

    private IEnumerator End(float delay)
    {
        // The first wait lets the damage number play out before OnEnd fires. The 0.75 s wait keeps
        // the object alive briefly after listeners have reacted.
        yield return new WaitForSeconds(delay);

        OnEnd?.Invoke();
        yield return new WaitForSeconds(0.75f);
        Destroy(gameObject);
    }
}
