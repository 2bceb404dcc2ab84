/*
 * Chooses the player's animation every frame by playing named Animator states straight from
 * movement input and vertical velocity. A hurt event takes over for a short time.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour
{
    private readonly string IDLE_RIGHT = "Player_Idle_Right";
    private readonly string IDLE_LEFT = "Player_Idle_Left";
    private readonly string RUN_RIGHT = "Player_Run_Right";
    private readonly string RUN_LEFT = "Player_Run_Left";
    private readonly string JUMP_UP_RIGHT = "Player_JumpUp_Right";
    private readonly string JUMP_UP_LEFT = "Player_JumpUp_Left";
    private readonly string JUMP_DOWN_RIGHT = "Player_JumpDown_Right";
    private readonly string JUMP_DOWN_LEFT = "Player_JumpDown_Left";
    private readonly string HURT = "Player_Hurt";
    
    [SerializeField]
    private float _threshold = 0.02f;

    private PlayerController _controller;
    private Rigidbody2D _rb;
    private Animator _animator;

    private float _hurtTimer;
    
    private bool _facingRight = true;

    private void Start()
    {
        if (TryGetComponent<Player>(out var player))
        {
            player.OnHurt += PlayHurtAnimation;
        }
        
        _controller = GetComponent<PlayerController>();
        _rb = GetComponent<Rigidbody2D>();
        _animator = GetComponent<Animator>();
    }

    private void Update()
    {
        _hurtTimer -= Time.deltaTime;

        // While the hurt timer runs, Update stops early so the hurt animation is not replaced.
        if (_hurtTimer > 0f)
        {
            return;
        }
        
        // Input within ±_threshold keeps the last facing, so an input of 0.01 leaves the direction
        // unchanged.
        if (_controller.MoveInput > _threshold)
        {
            _facingRight = true;
        }
        else if (_controller.MoveInput < -_threshold)
        {
            _facingRight = false;
        }

        // Vertical motion takes priority over running. Rising plays jump-up, falling plays
        // jump-down, and only near-zero vertical speed allows run or idle.
        if (Mathf.Abs(_rb.velocity.y) > _threshold)
        {
            if (_rb.velocity.y > 0f)
            {
                _animator.Play(_facingRight ? JUMP_UP_RIGHT : JUMP_UP_LEFT);
            }
            else
            {
                _animator.Play(_facingRight ? JUMP_DOWN_RIGHT : JUMP_DOWN_LEFT);
            }
        }
        else
        {
            if (Mathf.Abs(_controller.MoveInput) > _threshold)
            {
                _animator.Play(_facingRight ? RUN_RIGHT : RUN_LEFT);
            }
            else
            {
                _animator.Play(_facingRight ? IDLE_RIGHT : IDLE_LEFT);
            }
        }
    }

    private void PlayHurtAnimation()
    {
        _animator.Play(HURT);
        _animator.SetTrigger("Hurt");

        // This 0.35 s sets how long Update leaves the hurt animation alone.
        _hurtTimer = 0.35f;
    }
}
