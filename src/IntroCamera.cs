/*
 * Each frame it eases the camera's x toward the player's x, clamped to _minX.._maxX, or toward a
 * fixed position once OverrideTargetPos has been called. The sprite mask moves with it, and the
 * background follows with an extra offset for parallax.
 */
using UnityEngine;


/// A scrolling camera for the intro sequence.
public class IntroCamera : MonoBehaviour
{
    [SerializeField]
    private Transform _backgroundTransform, _spriteMaskTransform;

    [SerializeField]
    private Transform _playerTransform;

    [Space]
    [SerializeField]
    private float _moveTime;

    [SerializeField]
    private float _minBackgroundScroll, _maxBackgroundScroll;

    [SerializeField]
    private float _minX, _maxX;

    private float _overridePos;

    private bool _isOverride;

    private float _velocity;


    void Start()
    {
        GetComponent<Animator>().enabled = false;
    }


    void Update()
    {
        float target = _isOverride ? _overridePos : Mathf.Clamp(_playerTransform.position.x, _minX, _maxX);

        var newX = Mathf.SmoothDamp(transform.position.x, target, ref _velocity, _moveTime);
        var newV = new Vector2(newX, transform.position.y);

        transform.position = newV;

        _spriteMaskTransform.position = newV;

        // The offset runs linearly from _maxBackgroundScroll at _minX to _minBackgroundScroll at
        // _maxX; at the midpoint, with limits 0 and 4, it is 2.
        var backgroundMovement = _maxBackgroundScroll - (newX - _minX) / (_maxX - _minX) * (_maxBackgroundScroll - _minBackgroundScroll);
        newV.x += backgroundMovement;

        _backgroundTransform.position = newV;
    }


    public void OverrideTargetPos(float pos)
    {
        _overridePos = pos;
        _isOverride = true;
    }
}
