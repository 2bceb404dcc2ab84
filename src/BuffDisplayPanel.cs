/*
 * Rebuilds and animates a panel listing the current buffs. Show moves the panel to the quick or
 * default position and clears the old rows. It then shifts the panel by the buff count, stacks one
 * new row per buff 0.85 units apart starting at y 1.8, and triggers "Open". Hide plays "Close" and
 * deactivates the panel half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuffDisplayPanel : MonoBehaviour
{
    [SerializeField] private BuffDisplayItem _itemPrefab;

    [SerializeField] private RectTransform _panelOffset;
    [SerializeField] private GameObject _container;

    [SerializeField] private Animator _animator;

    [Space, SerializeField] private Vector2 _defaultPos;
    [SerializeField] private Vector2 _quickPos;

    public void Show(List<Buff> buffs, bool atQuick)
    {
        transform.position = atQuick ? _quickPos : _defaultPos;
        
        // Destroy takes effect at the end of the frame, so the old rows stay children until then
        // while the new rows are added.
        foreach (Transform item in _container.transform)
        {
            Destroy(item.gameObject);
        }

        // The offset grows one row height per buff. With 3 buffs it is -2.55 + 3 × 0.85 = 0.
        var panelOffsetY = -2.55f + buffs.Count * 0.85f;
        _panelOffset.anchoredPosition = new Vector2(0, panelOffsetY);

        var height = new Vector2(0, 1.8f);
        foreach (var buff in buffs)
        {
            var item = Instantiate(_itemPrefab, _container.transform);
            item.GetComponent<RectTransform>().anchoredPosition = height;
            item.SetBuff(buff);
            height.y -= 0.85f;
        }

        gameObject.SetActive(true);
        _animator.SetTrigger("Open");
    }

    public void Hide()
    {
        // Hiding a panel that is already inactive does nothing, since a coroutine cannot start on
        // an inactive object anyway.
        if (gameObject.activeSelf)
        {
            StartCoroutine(DoHide());
        }
    }

    private IEnumerator DoHide()
    {
        _animator.SetTrigger("Close");
        // Gives the close animation 0.5 s to play before the panel is deactivated.
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }
}
