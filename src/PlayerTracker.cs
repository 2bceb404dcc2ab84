/*
 * Follows the Player-tagged object along one axis: HORITZONAL matches the player's x, VERTICAL its
 * y, and the other coordinate stays fixed. Start snaps to the player on that axis, and Update then
 * eases toward it with SmoothDamp, capped at _maxTrackingSpeed.
 */
using UnityEngine;

public class PlayerTracker : MonoBehaviour
{
    enum Direction
    {
        HORITZONAL,
        VERTICAL
    }

    /// <summary>
    /// Velocity that the object approaches the player to follow.
    /// </summary>
    [SerializeField]
    private float _maxTrackingSpeed = 1;

    [SerializeField]
    private Direction _direction;

    /// <summary>
    /// Time to approach the player.
    /// </summary>
    [SerializeField]
    private float _trackingTime = 1;

    /// <summary>
    /// Carried between frames by SmoothDamp; it is kept while the component is disabled and resumes
    /// from there.
    /// </summary>
    private Vector2 _velocity = Vector2.zero;

    private GameObject _target;

    private void Start()
    {
        _target = GameObject.FindGameObjectWithTag("Player");

        Vector2 position = transform.position;

        if (_direction == Direction.HORITZONAL)
        {
            position.x = _target.transform.position.x;
        }
        else
        {
            position.y = _target.transform.position.y;
        }

        transform.position = position;
    }

    private void Update()
    {
        Vector2 position = transform.position;
        Vector2 playerPos = _target.transform.position;

        // keep one of the axes constant
        if (_direction == Direction.HORITZONAL)
        {
            // Copying our own coordinate into the target leaves that axis unchanged by SmoothDamp.
            playerPos.y = position.y;
        }
        else
        {
            playerPos.x = position.x;
        }

        transform.position = Vector2.SmoothDamp(position, playerPos, ref _velocity, _trackingTime, _maxTrackingSpeed);
    }
}
