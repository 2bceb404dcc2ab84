/*
 * Singleton that plays one-shot UI clips behind a one-time mute. MuteNextSound makes the next
 * PlayClip silent, and each PlayClip clears the flag.
 */
using UnityEngine;

public class UISoundManager : MonoBehaviour
{
    private AudioSource _audioSource;

    private bool _muteNext;

    public static UISoundManager Instance { get; private set; }

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            // When a second instance wakes, the earlier instance's component is destroyed and this
            // one takes its place.
            Destroy(Instance);
        }

        Instance = this;
    }

    private void Start()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    public void MuteNextSound()
    {
        _muteNext = true;
    }

    public void PlayClip(AudioClip clip, float volume)
    {
        if (!_muteNext)
        {
            _audioSource.PlayOneShot(clip, volume);
        }
        // The flag clears even after a muted call, so exactly one sound is skipped per mute.
        _muteNext = false;
    }
}
