using System;
using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Moves the player with physics in FixedUpdate. It reads input in Update and counts down the jump
/// buffer and coyote timers there. Jump press and release arrive as input events; release cuts the
/// jump short. Grounded, MoveInput and the OnJump and OnLand events are read by the animation and
/// audio controllers, and Player sets HasSprintBuff.
/// </summary>
public class PlayerController : MonoBehaviour
{
    [SerializeField]
    private float _checkRadius = 0.2f;

    [Header("Move")]
    [SerializeField]
    private float _moveSpeed = 5f;
    
    [SerializeField]
    private float _sprintSpeed = 10f;

    [SerializeField]
    private float _accelRate = 7f;

    [SerializeField]
    private float _decelRate = 7f;

    [SerializeField]
    private float _velPower = 0.9f;

    [SerializeField]
    private float _friction = 0.2f;

    [Header("Jump")]
    [SerializeField]
    private float _jumpForce = 10f;

    [SerializeField]
    private float _jumpCutMult = 0.5f;

    [SerializeField]
    private float _jumpInputTime = 0.2f;

    [SerializeField]
    private float _coyoteTime = 0.1f;

    [SerializeField]
    private float _fallGravityMult = 2f;
    
    [Header("Ground Check")]
    [SerializeField]
    private LayerMask _whatIsGround;
    
    [SerializeField]
    private Transform _groundCheck;

    private float _jumpInputTimer;
    private float _coyoteTimer;

    private bool _isJumping;

    private float _gravScale;

    private PlayerInput _input;
    private Rigidbody2D _rb;

    #region PUBLIC

    public bool HasSprintBuff { get; set; }
    public float MoveInput { get; private set; }
    public bool Grounded { get; private set; }

    public event Action OnJump;
    public event Action OnLand;

    #endregion

    #region LIFECYCLE

    private void Awake() {
        _input = GetComponent<PlayerInput>();
        _input.actions["Jump"].started += OnJumpDown;
        _input.actions["Jump"].canceled += OnJumpUp;
        
        _rb = GetComponent<Rigidbody2D>();
        // The starting gravity scale is cached so the fall multiplier is always applied to the
        // base value and never builds up.
        _gravScale = _rb.gravityScale;
    }

    private void OnDestroy() {
        _input.actions["Jump"].started -= OnJumpDown;
        _input.actions["Jump"].canceled -= OnJumpUp;
    }

    private void Update()
    {
        MoveInput = _input.actions["Move"].ReadValue<float>();
        _jumpInputTimer -= Time.deltaTime;
        _coyoteTimer -= Time.deltaTime;
    }
    
    private void FixedUpdate()
    {
        var grounded = Physics2D.OverlapCircle(_groundCheck.position, _checkRadius, _whatIsGround);
        if (grounded)
        {
            _coyoteTimer = _coyoteTime;

            // OnLand fires only on the first physics step on the ground after being in the air,
            // including the first touchdown after spawning.
            if (!Grounded && grounded)
            {
                OnLand?.Invoke();
                Grounded = true;
            }
        }
        else
        {
            Grounded = false;
        }

        var moveSpeed = MoveInput * (HasSprintBuff ? _sprintSpeed : _moveSpeed);
        var vel = moveSpeed - _rb.velocity.x;
        var accelRate = Mathf.Abs(moveSpeed) > 0.01f ? _accelRate : _decelRate;
        // The force grows with the gap to the target speed, raised to _velPower. For example,
        // target 5, current 0 and rate 7 give (35)^0.9 ≈ 24.5.
        var movement = Mathf.Pow(Mathf.Abs(vel)* accelRate, _velPower) * Mathf.Sign(vel);
        
        _rb.AddForce(movement * Vector2.right);

        // With no input on the ground, a small impulse works against the horizontal velocity. It
        // is capped at |vx|, so it can't be larger than the current speed.
        if (grounded && Mathf.Abs(MoveInput) < 0.01f)
        {
            var amount = Mathf.Min(Mathf.Abs(_rb.velocity.x), Mathf.Abs(_friction));
            amount *= Mathf.Sign(_rb.velocity.x);
            _rb.AddForce(Vector2.left * amount, ForceMode2D.Impulse);
        }
        
        // A jump needs both a recent press (buffer) and recent ground contact (coyote). Both are
        // zeroed so one press makes one jump. _isJumping is cleared only on release, so holding
        // the button can't start a new jump.
        if (!_isJumping && _jumpInputTimer > 0 && _coyoteTimer > 0f)
        {
            _rb.AddForce(Vector2.up * _jumpForce, ForceMode2D.Impulse);
            _jumpInputTimer = 0f;
            _coyoteTimer = 0f;
            _isJumping = true;
            OnJump?.Invoke();
        }

        // Falling uses a higher gravity scale than rising, which makes the fall faster than the
        // rise.
        _rb.gravityScale = _rb.velocity.y < 0f ? _gravScale * _fallGravityMult : _gravScale;
    }

    private void OnJumpDown(InputAction.CallbackContext context)
    {
        _jumpInputTimer = _jumpInputTime;
    }

    private void OnJumpUp(InputAction.CallbackContext context)
    {
        if (_rb.velocity.y > 0f && _isJumping)
        {
            // Releasing while rising removes (1 - _jumpCutMult) of the upward speed for a body of
            // mass 1. With 0.5 and vy 8, a downward impulse of 4 leaves 4.
            _rb.AddForce((1f - _jumpCutMult) * _rb.velocity.y * Vector2.down, ForceMode2D.Impulse);
        }

        _isJumping = false;
    }
    
    #endregion
}
