/*
 * Moves the object each physics step at _moveSpeed units per second along _moveDirection's unit
 * vector, in local space.
 */
using UnityEngine;


public class MovingObject : MonoBehaviour
{
    [SerializeField]
    private float _moveSpeed = 2;

    [SerializeField]
    private MoveDirection _moveDirection;


    private void FixedUpdate()
    {
        var v = _moveSpeed * Time.fixedDeltaTime * _moveDirection.GetVec();

        gameObject.transform.Translate(v);
    }
}
