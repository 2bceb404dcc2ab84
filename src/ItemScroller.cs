using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Runs the scrolling item menu. A fixed set of slots shows a window of the store's items starting
/// at _scrollOffset. Moving the selection onto an arrow scrolls the window and puts the selection
/// back on a slot. Clicking a slot uses that item and passes it to MainGameManager.
/// </summary>
public class ItemScroller : MonoBehaviour
{
    [SerializeField]
    private ItemScrollButton _scrollUp;
    
    [SerializeField]
    private ItemScrollButton _scrollDown;
    
    [SerializeField]
    private ItemScrollbar _scrollbar;

    [SerializeField]
    private ItemButton[] _itemSlots;
    
    [Space]
    
    [SerializeField]
    private TypingText _descriptionText;
    
    [Space]

    [SerializeField]
    private ItemStoreSO _itemStore;
    
    private int _scrollOffset;

    private int _displayedItems;

    private void Start()
    {
        _scrollUp.OnSelected += () => StartCoroutine(OnUpScroll());
        _scrollDown.OnSelected += () => StartCoroutine(OnDownScroll());

        for (int i = 0; i < _itemSlots.Length; i++)
        {
            // Copies the loop index so each closure reports its own slot instead of the final
            // value of i.
            var idx = i;
            
            _itemSlots[i].OnClick += () => OnItemClick(idx);
            _itemSlots[i].OnSelected += () => OnItemSelected(idx);
        }
    }

    private void OnEnable()
    {
        _scrollOffset = 0;

        DisplayItems();

        // With no items, slot 0 shows the store's empty text, the description is cleared and
        // nothing is selected; the slot and the arrows then do nothing.
        if (_displayedItems == 0)
        {
            _itemSlots[0].gameObject.SetActive(true);
            _itemSlots[0].SetText(_itemStore.NoItemsText);
            _descriptionText.SetText("");
            EventSystem.current.SetSelectedGameObject(null);
        }
        else
        {
            _scrollbar.Enable(_itemStore.ItemCount, _itemSlots.Length);
            _itemSlots[0].Select();
            OnItemSelected(0);
        }
    }

    private void OnItemClick(int idx)
    {
        if (_displayedItems == 0)
        {
            return;
        }

        transform.parent.gameObject.SetActive(false);

        // The store index is the offset plus the slot, so slot 1 at offset 2 uses item 3.
        var item = _itemStore.UseItem(_scrollOffset + idx);
        
        MainGameManager.Instance.OnItemSelected(item);
    }

    private void OnItemSelected(int idx)
    {
        if (_displayedItems == 0)
        {
            return;
        }

        var desc = _itemStore.Items[_scrollOffset + idx].Description;
        
        _descriptionText.SetText(desc);
    }

    private IEnumerator OnUpScroll()
    {
        if (_displayedItems == 0)
        {
            yield break;
        }

        // Selecting the up arrow scrolls by one, stopping at 0.
        _scrollOffset = Mathf.Max(0, _scrollOffset - 1);
        
        DisplayItems();
        _scrollbar.Scroll(_scrollOffset);

        // Waiting one frame lets the EventSystem finish selecting the arrow before the selection
        // moves back to a slot.
        yield return null;
        
        _itemSlots[0].Select();
    }

    private IEnumerator OnDownScroll()
    {
        if (_displayedItems == 0)
        {
            yield break;
        }

        // The offset is capped at ItemCount - 3 and never below 0. With 5 items the last offset is
        // 2, which shows items 2 to 4.
        _scrollOffset = Mathf.Min(_scrollOffset + 1, Mathf.Max(0, _itemStore.ItemCount - 3));
        
        DisplayItems();
        _scrollbar.Scroll(_scrollOffset);
        
        yield return null;
        
        // The selection goes back to the bottom slot, so holding down keeps stepping through the
        // list.
        _itemSlots[_displayedItems - 1].Select();
    }

    private void DisplayItems()
    {
        var items = _itemStore.Items;
        // Only as many slots as there are items are shown; the rest are hidden below.
        _displayedItems = Mathf.Min(_itemSlots.Length, items.Count);

        for (int i = 0; i < _displayedItems; i++)
        {
            _itemSlots[i].SetText(items[_scrollOffset + i].Name);
            _itemSlots[i].gameObject.SetActive(true);

            if (i < _displayedItems - 1)
            {
                _itemSlots[i].SetDownNav(_itemSlots[i + 1].GetSelectable());
            }
            else
            {
                // The bottom visible slot navigates down to the scroll-down arrow, which is what
                // makes scrolling happen.
                _itemSlots[i].SetDownNav(_scrollDown.GetSelectable());
            }
        }

        for (int i = _displayedItems; i < _itemSlots.Length; i++)
        {
            _itemSlots[i].gameObject.SetActive(false);
        }
    }
}
