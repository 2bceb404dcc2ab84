/*
 * Keeps two cyclic queues of fight prefabs, normal and enraged, and picks between them by the
 * dragon's current Enraged flag. Begin instantiates the current fight under this object and spawns
 * the player at its spawn point. It then waits the fight's duration, despawns the player and
 * advances the queue. Finally it notifies MainGameManager and destroys the fight instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class FightManager : MonoBehaviour
{
    [SerializeField]
    private Player _player;

    [SerializeField]
    private DragonHpSo _dragonHp;

    [Space]
    [SerializeField]
    private Fight[] _normalFights;

    [SerializeField]
    private Fight[] _enragedFights;

    private int _nextFight;
    private int _nextEnragedFight;


    /// Retrieves the next fight's warning text.
    public string GetNextFightText()
    {
        if (!_dragonHp.Enraged)
        {
            return _normalFights[_nextFight].WarningText;
        }

        return _enragedFights[_nextEnragedFight].WarningText;
    }


    /// Advances to the next fight in the queue.
    public void AdvanceOneFight()
    {
        if (_dragonHp.Enraged)
        {
            // Wraps round, so with 3 enraged fights the index goes 0, 1, 2, 0. Each queue keeps
            // its own index, so returning to a mode resumes where that queue left off.
            _nextEnragedFight = (_nextEnragedFight + 1) % _enragedFights.Length;
            return;
        }

        _nextFight = (_nextFight + 1) % _normalFights.Length;
    }


    /// Applies the given buffs to the player.
    public void ApplyBuffs(IList<Buff> buffs)
    {
        foreach (Buff buff in buffs)
        {
            _player.ApplyBuff(buff);
        }
    }


    /// Spawns the upcoming fight and the player, and kicks off the fight.
    public void Begin() => StartCoroutine(StartGame());


    private IEnumerator StartGame()
    {
        Fight next = Instantiate(_dragonHp.Enraged ? _enragedFights[_nextEnragedFight] : _normalFights[_nextFight], transform);

        _player.Spawn(next.SpawnPos.position);

        yield return new WaitForSeconds(next.Duration);

        _player.Despawn();

        AdvanceOneFight();

        yield return new WaitForSeconds(0.5f);

        MainGameManager.Instance.OnFightFinish();

        yield return new WaitForSeconds(0.1f);

        Destroy(next.gameObject);
    }
}
