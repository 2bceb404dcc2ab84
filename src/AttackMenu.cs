/*
 * Selects the first child button each time the menu is enabled, and forwards the clicked button's
 * id to the main game manager as an attack choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackMenu : MonoBehaviour
{
    private Button _firstButton;

    private void Awake()
    {
        _firstButton = GetComponentInChildren<Button>();
    }

    private void OnEnable()
    {
        _firstButton.Select();
    }

    public void OnButtonClick(int id)
    {
        MainGameManager.Instance.OnAttackSelected(id);
    }
}
