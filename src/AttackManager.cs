/*
 * Spawns the chosen attack prefab as a child, passes the attack buff on to it, and reports the end
 * of the attack to MainGameManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttackManager : MonoBehaviour
{
    [SerializeField] private TutorialSO _tutorials;
    
    [Space, SerializeField] private Attack[] _attacks;

    private bool _hasAttackBuff;
    public void ApplyBuffs(IList<Buff> buffs)
    {
        // The flag is recomputed on every call, and any ATTACK buff in the list sets it.
        _hasAttackBuff = false;
        foreach (var buff in buffs)
        {
            if (buff.Type == BuffType.ATTACK)
            {
                _hasAttackBuff = true;
            }
        }
    }

    public void Begin(int atkId)
    {
        if (!_tutorials.AttackTutorialShown)
        {
            // On the first attack, the tutorial is shown and Begin is retried when it closes.
            // ShowAttackTutorial sets the shown flag, so the retry goes through.
            _tutorials.ShowAttackTutorial().OnClose += () => Begin(atkId);
            return;
        }
        
        var atk = Instantiate(_attacks[atkId], transform);
        atk.OnEnd += OnEnd;
        if (_hasAttackBuff)
        {
            atk.SetAttackBuff();
        }
    }

    private void OnEnd()
    {
        MainGameManager.Instance.OnAttackFinish();
    }
}
