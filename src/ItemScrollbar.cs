/*
 * Sizes and moves an item-list scrollbar thumb.
 */
using UnityEngine;

public class ItemScrollbar : MonoBehaviour
{
    private RectTransform _transform;

    private int _totalItems;

    private float _parentHeight;
    
    public void Enable(int totalItems, int displayItems)
    {
        // Thumb height is the shown share of the parent height; for example, 3 of 6 items in a
        // 120-high parent gives 60. A ratio above 1 (fewer items than slots) hides the bar, and a
        // ratio of exactly 1 gives a full-height thumb.
        var ratio = displayItems / (float)totalItems;

        _transform = GetComponent<RectTransform>();
        _totalItems = totalItems;

        if (ratio > 1f)
        {
            gameObject.SetActive(false);
            return;
        }
        
        var parent = transform.parent.GetComponent<RectTransform>();
        _parentHeight = parent.rect.height;

        _transform.sizeDelta = new Vector2(0f, _parentHeight * ratio);
        _transform.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// Enable must run first because it sets _transform and _totalItems. Each step moves the thumb
    /// down by parentHeight / total: with offset 2, 6 items and height 120, the thumb sits at -40.
    /// </summary>
    public void Scroll(int offset)
    {
        _transform.anchoredPosition = new Vector2(0f, -_parentHeight / _totalItems * offset);
    }
}
