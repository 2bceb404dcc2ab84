/*
 * Plays the player's sounds. It plays footsteps while grounded and moving, and picks a random clip
 * for each jump, landing and hurt through PlayerController and Player events.
 */
using UnityEngine;

public class PlayerAudioController : MonoBehaviour
{
    [SerializeField]
    private AudioClip[] _runSounds;

    [SerializeField]
    private AudioClip[] _jumpSounds;

    [SerializeField]
    private AudioClip[] _landSounds;

    [SerializeField]
    private AudioClip[] _hurtSounds;

    [Space]

    [SerializeField]
    private AudioSource _audioSource;

    [SerializeField]
    private AudioSource _hurtAudioSource;

    private PlayerController _playerController;

    private bool _isFirstFall;

    private void Start()
    {
        _playerController = GetComponent<PlayerController>();
        _playerController.OnJump += PlayJumpSound;
        _playerController.OnLand += PlayLandSound;

        if (TryGetComponent<Player>(out var player))
        {
            player.OnHurt += PlayHurtSound;
        }
    }

    private void OnEnable()
    {
        _isFirstFall = true;
    }

    private void Update()
    {
        // A new step clip starts only when the source reports nothing playing, so steps follow one
        // another without overlapping.
        if (_playerController.Grounded && Mathf.Abs(_playerController.MoveInput) > 0.01f && !_audioSource.isPlaying)
        {
            _audioSource.PlayOneShot(_runSounds[Random.Range(0, _runSounds.Length)]);
        }
    }

    private void PlayJumpSound()
    {
        _audioSource.PlayOneShot(_jumpSounds[Random.Range(0, _jumpSounds.Length)]);
    }

    private void PlayLandSound()
    {
        // The first landing after each enable, which is the drop right after spawning, is silent.
        if (!_isFirstFall)
        {
            _audioSource.PlayOneShot(_landSounds[Random.Range(0, _landSounds.Length)]);
        }

        _isFirstFall = false;
    }

    private void PlayHurtSound()
    {
        // Hurt sounds use their own source, so they don't wait for or block the step and jump
        // sounds.
        _hurtAudioSource.PlayOneShot(_hurtSounds[Random.Range(0, _hurtSounds.Length)]);
    }
}
