/*
 * Moves along _initialDir at _flightSpeed. Once _homingDelay seconds have passed, it rotates its
 * velocity each frame by a signed angle taken from its offset to the Player-tagged object, so its
 * speed never changes.
 */
using UnityEngine;


public class PlayerHomer : MonoBehaviour
{
    [SerializeField]
    private float _flightSpeed = 3, _turnSpeed = 30;

    [SerializeField]
    private MoveDirection _initialDir;

    private GameObject _target;

    private Vector2 _velocity;

    [SerializeField]
    private float _homingDelay;

    private float _homingTimer;


    private void Start()
    {
        _target = GameObject.FindGameObjectWithTag("Player");
        _velocity = _initialDir.GetVec() * _flightSpeed;
        _homingTimer = _homingDelay;
    }


    private void Update()
    {
        _homingTimer -= Time.deltaTime;

        if (_homingTimer <= 0)
        {
            var playerPos = (Vector2)_target.transform.position;

            float angle = Vector2.SignedAngle(transform.position - (Vector3)playerPos, _velocity);

            // Keeps the sign but caps the size: with _turnSpeed 30 at 60 fps, the turn is at most
            // 0.5 degrees per frame.
            angle = Mathf.Sign(angle) * Mathf.Clamp(Mathf.Abs(angle), 0, _turnSpeed * Time.deltaTime);

            _velocity = Quaternion.Euler(0, 0, angle) * _velocity;
        }

        transform.Translate(_velocity * Time.deltaTime);

        Debug.DrawLine(transform.position, transform.position + (Vector3)_velocity, Color.red);
    }
}
