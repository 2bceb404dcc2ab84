/*
 * Switches every child button on or off together, and on enabling gives keyboard or controller
 * focus to the first button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonBar : MonoBehaviour
{
    private Button[] _btns;

    private void Awake()
	{
        _btns = GetComponentsInChildren<Button>();
    }

    public void SetInteractable(bool interactable)
	{
		foreach (var btn in _btns)
		{
            btn.interactable = interactable;
		}

        if (interactable)
        {
            // Muting first keeps the select sound silent, since the Select call below fires the
            // button's select handler.
            UISoundManager.Instance.MuteNextSound();
            _btns[0].Select();
        }
    }
}
