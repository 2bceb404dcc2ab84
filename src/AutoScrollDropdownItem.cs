/*
 * When this item is selected, or starts with its Toggle on, it checks whether its vertical span
 * lies inside the ScrollRect's visible window. If the item is outside the window, it sets the
 * normalized position so the item sits just inside the nearer edge, with half an item of margin.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;


/// Makes a ScrollRect pan automatically to the item currently selected.

public class AutoScrollDropdownItem : MonoBehaviour, ISelectHandler
{
    private static readonly float SCROLL_MARGIN = 0.5f; /* percentage of one item to be included in scroll */

    [SerializeField]
    private ScrollRect sr;


    void Start()
    {
        if (GetComponent<Toggle>().isOn)
        {
            OnSelect(null);
        }
    }


    public void OnSelect(BaseEventData eventData)
    {
        float contentHeight = sr.content.rect.height;
        float viewportHeight = sr.viewport.rect.height;

        float itemPos = transform.localPosition.y;
        float itemHeight = GetComponent<RectTransform>().rect.height;

        float itemTop = itemPos + itemHeight / 2f;
        float itemBottom = itemPos - itemHeight / 2f;

        // Maps normalized y onto the window's lower edge: 0 gives -contentHeight, and 1 gives
        // -viewportHeight, so the window [pos, pos + viewportHeight] then ends at 0. The finalNorm
        // formula below inverts this mapping.
        float pos = (contentHeight - viewportHeight) * sr.normalizedPosition.y - contentHeight;
        float posBottom = pos + viewportHeight;

        float finalPos;
        if (itemTop > posBottom)
        {
            /* up */
            finalPos = itemTop - viewportHeight + itemHeight * SCROLL_MARGIN;
        }
        else if (itemBottom < pos)
        {
            /* down */
            finalPos = itemBottom - itemHeight * SCROLL_MARGIN;
        }
        else
        {
            /* within view, don't move */
            return;
        }

        float finalNorm = (finalPos + contentHeight) / (contentHeight - viewportHeight);
        sr.normalizedPosition = new Vector2(0, Mathf.Clamp01(finalNorm));
    }
}
