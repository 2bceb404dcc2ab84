/*
 * Floating damage text. It stays hidden, with physics and Update off, until SetNumber. After
 * _displayDelay it appears and is launched with a random velocity, then it fades over _fadeTime
 * and destroys itself.
 */
using TMPro;
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class DamageNumber : MonoBehaviour
{
    /// <summary>
    /// With the defaults this is 0.5 + 1 × 0.5 = 1 second: the delay plus half the fade. Attack
    /// waits this long before ending.
    /// </summary>
    public float MinDisplayTime => _displayDelay + _fadeTime * 0.5f;

    [SerializeField] private float _displayDelay = 0.5f;
    [SerializeField] private float _fadeTime = 1f;
    [SerializeField] private float _maxHorizontalForce = 2f;
    [SerializeField] private float _maxVerticalForce = 5f;

    private TMP_Text _txt;
    private Rigidbody2D _rb;
    private float _timer;
    private bool _shown;

    private void Awake()
    {
        _txt = GetComponentInChildren<TMP_Text>();
        _txt.enabled = false;

        _rb = GetComponent<Rigidbody2D>();
        _rb.simulated = false;

        enabled = false;
    }

    public void SetNumber(int number)
    {
        _txt.text = number.ToString();
        
        var horizontal = UnityEngine.Random.Range(-_maxHorizontalForce, _maxHorizontalForce);
        // The vertical speed is always upward, between half and all of the maximum: 2.5 to 5 with
        // the default.
        var vertical = UnityEngine.Random.Range(_maxVerticalForce / 2f, _maxVerticalForce);
        // The velocity is set while the body is not simulated, and it takes effect once simulation
        // is switched on after the delay.
        _rb.velocity = new(horizontal, vertical);

        _timer = _displayDelay;

        enabled = true;
    }

    private void Update()
    {
        if (!_shown)
        {
            _timer -= Time.deltaTime;
            if (_timer <= 0)
            {
                _txt.enabled = true;
                _rb.simulated = true;
                _timer = _fadeTime;
                _shown = true;
            }
        }
        else
        {
            _timer -= Time.deltaTime;
            
            var color = _txt.color;
            // Alpha falls linearly from 1 to 0, so halfway through a 1 s fade it is 0.5.
            color.a = _timer / _fadeTime;
            _txt.color = color;

            if (_timer <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
