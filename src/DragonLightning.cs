/*
 * Runs a one-shot lightning strike. During the delay the strike is hidden. The warning sprite then
 * shows while any PlayerTracker and MovingObject on this object position it. Tracking then
 * freezes, and the effect, audio and damaging collider switch on for _duration seconds. The
 * collider switches off first, and the visual effect one second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.VFX;


public class DragonLightning : MonoBehaviour
{
    [SerializeField]
    private float _delayTime = 1, _warningTime = 1, _duration = 15;

    [SerializeField]
    private SpriteRenderer _warning;

    [SerializeField]
    private VisualEffect _visualEffect;

    [SerializeField]
    private AudioSource _audioSource;

    [SerializeField]
    private BoxCollider2D _collider;

    private PlayerTracker _playerTracker;

    private MovingObject _movingObject;

    private void Awake()
    {
        // The effect's Lifetime parameter gets the same _duration that the collider stays on for.
        _visualEffect.SetFloat("Lifetime", _duration);

        _warning.enabled = false;
        _visualEffect.enabled = false;
        _collider.enabled = false;
    }

    private void Start()
    {
        _playerTracker = GetComponent<PlayerTracker>();
        _movingObject = GetComponent<MovingObject>();

        StartCoroutine(FireSequence());
    }

    private IEnumerator FireSequence()
    {
        /* Disable tracker and movement while lightning animation.
         * The lightning should target the player position at the moment of the strike. */
        if (_playerTracker != null) _playerTracker.enabled = false;
        if (_movingObject != null) _movingObject.enabled = false;

        yield return new WaitForSeconds(_delayTime);

        _warning.enabled = true;
        
        if (_playerTracker != null) _playerTracker.enabled = true;
        if (_movingObject != null) _movingObject.enabled = true;

        yield return new WaitForSeconds(_warningTime);

        _warning.enabled = false;
        
        // Only the tracker is frozen, so the strike keeps the coordinate it was aligned to, while
        // MovingObject can still carry it.
        if (_playerTracker != null) _playerTracker.enabled = false;
        
        _visualEffect.enabled = true;
        _audioSource.enabled = true;
        _collider.enabled = true;

        yield return new WaitForSeconds(_duration);

        _collider.enabled = false;

        yield return new WaitForSeconds(1);

        _visualEffect.enabled = false;
    }
}
