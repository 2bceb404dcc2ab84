/*
 * Keeps the active buffs, with at most one per type, ages them each Tick, and passes them to the
 * display panel. Show and ShowQuick differ only in the panel position they ask for.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffManager : MonoBehaviour
{
    private readonly List<Buff> _buffs = new();
    [SerializeField] private BuffDisplayPanel _displayPanel;

    public void AddBuff(Buff buff)
    {
        // A buff of a type already held refreshes the existing entry to the new duration. The
        // incoming object is dropped.
        foreach (var existingBuff in _buffs)
        {
            if (existingBuff.Type != buff.Type) continue;
            
            existingBuff.Refresh(buff);
            return;
        }
        
        _buffs.Add(buff);
    }

    public void Tick()
    {
        // The loop runs backwards so that RemoveAt does not shift entries that have not been
        // checked yet.
        for (var i = _buffs.Count - 1; i >= 0; i--)
        {
            if (!_buffs[i].Tick())
            {
                _buffs.RemoveAt(i);
            }
        }
    }

    public void Show()
    {
        // With no buffs the panel is not opened at all.
        if (_buffs.Count > 0)
        {
            _displayPanel.Show(_buffs, false);
        }
    }

    public void ShowQuick()
    {
        if (_buffs.Count > 0)
        {
            _displayPanel.Show(_buffs, true);
        }
    }

    public void Hide()
    {
        _displayPanel.Hide();
    }

    public IList<Buff> GetBuffs()
    {
        // Returns a read-only view over the live list, so it reflects any later adds and removals.
        return _buffs.AsReadOnly();
    }
}
