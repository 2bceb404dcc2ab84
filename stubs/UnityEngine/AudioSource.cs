// Stand-in for Unity, written for these scripts. Reports the clips it plays; plays for the clip's length in real time.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        [NonSerialized] private float _until;

        public bool isPlaying => _until > Time.unscaledTime;

        public void Play()
        {
            if (Sound(clip, 1))
            {
                _until = Time.unscaledTime + clip.length;
            }
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            if (Sound(clip, volumeScale))
            {
                _until = Mathf.Max(_until, Time.unscaledTime + clip.length);
            }
        }

        private bool Sound(AudioClip sound, float volume)
        {
            if (sound == null || !enabled || !gameObject.activeInHierarchy)
            {
                return false;
            }
            Engine.Event("sound " + gameObject.name + ": " + sound.name + " volume " + volume.ToString("0.##", CultureInfo.InvariantCulture));
            return true;
        }

        private void OnEnable()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        private void OnDisable()
        {
            _until = 0;
        }
    }
}
