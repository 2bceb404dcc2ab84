/*
 * Wraps a button for the item list: it raises OnClick from Click, raises OnSelected when the
 * EventSystem selects it, and sets its label and down navigation.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ItemButton : MonoBehaviour, ISelectHandler
{
    [SerializeField]
    private Button _btn;
    
    [SerializeField]
    private TMP_Text _txt;
    
    public event Action OnClick;
    
    public event Action OnSelected;

    public void Click()
    {
        OnClick?.Invoke();
    }

    public void OnSelect(BaseEventData eventData)
    {
        OnSelected?.Invoke();
    }

    public void Select()
    {
        _btn.Select();
    }
    
    public void SetText(string text)
    {
        _txt.text = text;
    }

    public void SetDownNav(Selectable sel)
    {
        // Navigation is a struct, so it is copied, changed and assigned back.
        var nav = _btn.navigation;
        nav.selectOnDown = sel;
        _btn.navigation = nav;
    }

    public Selectable GetSelectable()
    {
        return _btn;
    }
}
