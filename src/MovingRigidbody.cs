using UnityEngine;

/// <summary>
/// Applies the initial force to the objects rigidbody2d.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class MovingRigidbody : MonoBehaviour
{
    private enum MoveDirection
    {
        North,
        South,
        West,
        East
    }

    private static readonly Vector2[] _vectorAxes = { Vector2.up, Vector2.down, Vector2.left, Vector2.right };

    /// <summary>
    /// The initial speed of the object.
    /// </summary>
    [SerializeField]
    private float _moveSpeed = 2;

    [SerializeField]
    private MoveDirection _moveDirection;

    private void Start()
    {
        var rb = GetComponent<Rigidbody2D>();
        rb.velocity = _moveSpeed * _vectorAxes[(int)_moveDirection];
    }
}
