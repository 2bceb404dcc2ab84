/*
 * A timing event. _value goes from 0 to 1 over _duration. Pressing the right key once _value
 * reaches the timing window succeeds, while pressing earlier, pressing a wrong key or letting
 * _value reach 1 fails. Begin subscribes handlers to every key action and shows the key's label.
 * End unsubscribes them, reports _damage or -1 to Attack, and destroys the event after half a
 * second.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;

public class QteTimingEvent : Qte
{
    [SerializeField] private SpriteRenderer _timingSprite;
    [SerializeField] private SpriteRenderer _actionSprite;
    [SerializeField] private TMP_Text _actionText;

    [Space, SerializeField] private Timing _timing;
    [SerializeField] private float _duration;
    [SerializeField] private int _damage;

    private QteMetrics.QteKey _key;
    private float _timingWindow;
    private bool _isTimed;
    private float _value;

    private void Awake()
    {
        _timingWindow = _timing switch
        {
            Timing.EARLY => QteMetrics.TIMING_EARLY,
            Timing.NORMAL => QteMetrics.TIMING_NORMAL,
            Timing.LATE => QteMetrics.TIMING_LATE,
            _ => 0, // Failsafe so that its impossible on 'Default' setting
        };
        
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
                _attack.Input.actions[currKey.ToString()].started += OnActionBtnPressed;
            }
            else
            {
                _attack.Input.actions[currKey.ToString()].started += OnWrongBtnPressed;
            }
        }

        _actionText.text = QteMetrics.Keys[(int)_key];
        // The target ring is drawn at 1 - window, and the timing sprite shrinks as 1 - value, so
        // they meet when value reaches the window. For NORMAL the scale is 0.35, but after the cut
        // below, a press counts from value 0.585.
        _actionSprite.transform.localScale = (1 - _timingWindow) * Vector2.one;

        _timingWindow *= 0.9f; // Everything is more forgiving than advertised
    }

    public int GetDamage()
    {
        return _damage;
    }

    private void Update()
    {
        _value += Time.deltaTime / _duration;
        // Recomputed every frame, so the correct key succeeds whenever it comes after the window
        // opens.
        _isTimed = _value >= _timingWindow;

        // Reaching 1 with no press fails the event. Since the window is below 1, _isTimed is
        // already true by then.
        if (_isTimed && _value >= 1)
        {
            StartCoroutine(End(false));
        }

        _timingSprite.material.SetFloat("_Size", 1 - _value);
    }

    private void OnActionBtnPressed(InputAction.CallbackContext _)
    {
        // The result depends only on whether the window had opened at the time of the press.
        StartCoroutine(End(_isTimed));
    }

    private void OnWrongBtnPressed(InputAction.CallbackContext _)
    {
        StartCoroutine(End(false));
    }

    private IEnumerator End(bool success)
    {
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

        _attack.OnEventComplete(success ? _damage : - 1);
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }

    private enum Timing
    {
        EARLY, NORMAL, LATE,
    }
}
