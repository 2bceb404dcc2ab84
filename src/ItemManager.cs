/*
 * Resets the shared item store asset whenever this scene object awakes.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    [SerializeField]
    private ItemStoreSO _itemStore;

    private void Awake()
    {
        _itemStore.ResetItems();
    }
}
