/*
 * Holds three tutorial prefabs and a shown flag for each. Each Show method sets its flag and
 * returns the new instance, so callers can hook its close event.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/Tutorial")]
public class TutorialSO : ScriptableObject
{
    [SerializeField] private Tutorial _menuTutorialPrefab;
    [SerializeField] private Tutorial _attackTutorialPrefab;
    [SerializeField] private Tutorial _runeTutorialPrefab;

    public bool MenuTutorialShown { get; private set; } = false;
    public Tutorial ShowMenuTutorial()
    {
        MenuTutorialShown = true;
        return Instantiate(_menuTutorialPrefab);
    }

    public bool AttackTutorialShown { get; private set; } = false;
    public Tutorial ShowAttackTutorial()
    {
        AttackTutorialShown = true;
        return Instantiate(_attackTutorialPrefab);
    }

    public bool RuneTutorialShown { get; private set; } = false;
    public Tutorial ShowRuneTutorial()
    {
        RuneTutorialShown = true;
        return Instantiate(_runeTutorialPrefab);
    }

    /// <summary>
    /// Reset is the Unity message sent when the asset is created or reset in the Inspector. It
    /// clears all three flags.
    /// </summary>
    private void Reset()
    {
        MenuTutorialShown = false;
        AttackTutorialShown = false;
        RuneTutorialShown = false;
    }
}
