/*
 * Reports when the EventSystem selects a scroll arrow, so the list can scroll on navigation.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemScrollButton : MonoBehaviour, ISelectHandler
{
    public event Action OnSelected;

    public void OnSelect(BaseEventData eventData)
    {
        OnSelected?.Invoke();
    }

    public Selectable GetSelectable()
    {
        return GetComponent<Selectable>();
    }
}
