/*
 * A mash event. _value rises at _shrinkSpeed per second, and each correct press pushes it back
 * down. The event succeeds if _duration runs out before _value reaches 1, and it fails on reaching
 * 1 or on the third wrong key. Begin subscribes a handler to every input action named after a
 * QteKey. End unsubscribes them all, reports _damage or -1 to Attack, and destroys the event after
 * a short pause.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;

public class QteMashEvent : Qte
{
    [SerializeField] private SpriteRenderer _progressSprite;
    [SerializeField] private SpriteRenderer _timingSprite;
    [SerializeField] private SpriteRenderer _actionSprite;
    [SerializeField] private TMP_Text _actionText;

    [Space, SerializeField] private Speed _speed;
    [SerializeField] private float _duration;
    [SerializeField] private int _damage;

    private QteMetrics.QteKey _key;
    private int _wrongKeyCount = 0;

    private float _shrinkSpeed;
    private float _uptime;
    private float _value;

    private void Awake()
    {
        // Speed picks the rise rate. Any other value gives 0, so the bar never fills and only the
        // timer or wrong keys can end the event.
        _shrinkSpeed = _speed switch
        {
            Speed.SLOW => QteMetrics.MASH_SPEED_SLOW,
            Speed.NORMAL => QteMetrics.MASH_SPEED_NORMAL,
            Speed.FAST => QteMetrics.MASH_SPEED_FAST,
            _ => 0,
        };

        // Update stays off until Begin, so a hidden event does not count down.
        enabled = false;
    }

    public override void Begin(QteMetrics.QteKey key)
    {
        gameObject.SetActive(true);
        enabled = true;
        _key = key;

        foreach (QteMetrics.QteKey currKey in Enum.GetValues(typeof(QteMetrics.QteKey)))
        {
            if (_key == currKey)
            {
                // The action names must match the enum names UP, LEFT, DOWN and RIGHT. Every other
                // key counts as a wrong press.
                _attack.Input.actions[currKey.ToString()].started += OnActionBtnPressed;
            }
            else
            {
                _attack.Input.actions[currKey.ToString()].started += OnWrongBtnPressed;
            }
        }

        // The enum value indexes the label array, so LEFT shows "A".
        _actionText.text = QteMetrics.Keys[(int)_key];
    }

    private void Update()
    {
        _uptime += Time.deltaTime;
        _value += Time.deltaTime * _shrinkSpeed;

        // Time is checked first, so a frame where the timer runs out and the bar is full counts as
        // a success.
        if (_uptime >= _duration)
        {
            StartCoroutine(End(true));
        }
        else if (_value >= 1)
        {
            StartCoroutine(End(false));
        }

        _progressSprite.material.SetFloat("_Progress", 1 - _uptime / _duration);
        _progressSprite.material.SetFloat("_Size", 1 - _value);
        _timingSprite.material.SetFloat("_Size", 1 - _value);
    }

    private void OnActionBtnPressed(InputAction.CallbackContext _)
    {
        // Each press removes 1/6.5 of one second's rise. At NORMAL speed that is about 0.154, so
        // about 6.5 presses per second holds the bar steady. The value never drops below 0.
        _value = Mathf.Max(0, _value - _shrinkSpeed / QteMetrics.MASH_INPUT_PER_S);
    }

    private void OnWrongBtnPressed(InputAction.CallbackContext _)
    {
        // Pre-increment means the third wrong press fails the event.
        if (++_wrongKeyCount >= 3)
        {
            StartCoroutine(End(false));
        }
    }

    private IEnumerator End(bool success)
    {
        // Disabling Update first stops it from starting End again on later frames.
        enabled = false;

        _actionSprite.color = success ? QteMetrics.SuccessColor : QteMetrics.FailureColor;
        _timingSprite.color = success ? QteMetrics.SuccessColor : QteMetrics.FailureColor;

        foreach (QteMetrics.QteKey currKey in Enum.GetValues(typeof(QteMetrics.QteKey)))
        {
            if (_key == currKey)
            {
                _attack.Input.actions[currKey.ToString()].started -= OnActionBtnPressed;
            }
            else
            {
                _attack.Input.actions[currKey.ToString()].started -= OnWrongBtnPressed;
            }
        }

        // -1 tells Attack the event failed. Success passes the serialized damage.
        _attack.OnEventComplete(success ? _damage : -1);
        // The success or failure colors stay visible for half a second before the object is
        // destroyed.
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }

    private enum Speed
    {
        SLOW, NORMAL, FAST,
    }
}
