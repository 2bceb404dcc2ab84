using UnityEngine;


/// Serializable component that provides a way to damage the player.
[RequireComponent(typeof(Collider2D))]
public class DamagingObject : MonoBehaviour
{
    [SerializeField]
    private int _damage = 1;

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.TryGetComponent<Player>(out Player player))
        {
            player.Hit(_damage);
        }
    }
}
