/*
 * Plays the background music and shapes it through the mixer's low-pass cutoff and the Animator's
 * fade triggers. Other scripts reach it through Instance to switch tracks, damp and fade, or fade
 * slowly. The Animator is taken from the same object without a RequireComponent, so one must be
 * present.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Audio;

[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour
{
    public static MusicManager Instance { get; private set; }

    [SerializeField]
    private AudioMixer _audioMixer;

    [SerializeField]
    private AnimationCurve _lowpassCurve;

    [SerializeField]
    private float _lowpassFrequency;
    
    [Space]

    [SerializeField]
    private AudioClip _firstTrack;

    [SerializeField]
    private AudioClip _secondTrack;

    private AudioSource _musicSource;
    private Animator _animator;

    private void Awake() {
        if (Instance != null && Instance != this) 
        { 
            Destroy(Instance); 
        }

        Instance = this;

        _animator = GetComponent<Animator>();
        _musicSource = GetComponent<AudioSource>();
        
        _musicSource.clip = _firstTrack;
        _musicSource.Play();
        
        // The cutoff starts at 22000 Hz, the top of human hearing, so the music plays unfiltered.
        _audioMixer.SetFloat("LowpassFrequency", 22000f);
        _animator.SetTrigger("FadeIn");
    }

    public void SwitchTrack()
    {
        StartCoroutine(Switch());
    }

    private IEnumerator Switch()
    {
        _animator.SetTrigger("FadeOut");

        yield return new WaitForSeconds(3f);

        // The clip changes when the fade-in is triggered, 3 s after fade-out began, and Play
        // starts the new track from its beginning.
        _animator.SetTrigger("FadeIn");

        _musicSource.clip = _secondTrack;
        _musicSource.Play();
    }

    public void DampAndFade()
    {
        StartCoroutine(Damp());
    }

    private IEnumerator Damp()
    {
        // The current cutoff is the end point of the curve blend.
        _audioMixer.GetFloat("LowpassFrequency", out var defaultFreq);

        float time = 0f;
        while (time < 1f)
        {
            // Unscaled time lets the damp finish even when time scale is 0.
            time += Time.unscaledDeltaTime;
            // The curve blends from _lowpassFrequency (at 0) to the starting cutoff (at 1). With
            // 500 and 22000, a curve value of 0.5 gives 11250 Hz.
            var target = _lowpassFrequency + (defaultFreq - _lowpassFrequency) * _lowpassCurve.Evaluate(time);

            _audioMixer.SetFloat("LowpassFrequency", target);

            yield return null;
        }
        
        _animator.SetTrigger("FadeOut");
    }

    public void FadeSlow()
    {
        _animator.SetTrigger("FadeOutSlow");
    }
}
