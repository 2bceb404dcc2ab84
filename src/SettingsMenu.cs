/*
 * Fills the resolution dropdown from the supported screen resolutions and binds the volume,
 * resolution and fullscreen controls so each change applies at once. Volume and fullscreen are
 * also written to the SettingsSO, which Close saves. ApplySettings pushes the stored values
 * without the UI.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Audio;


/// Controller for the settings menu.

public class SettingsMenu : MonoBehaviour
{
    [SerializeField]
    private Slider _volumeSlider;

    [SerializeField]
    private TMP_Dropdown _resolutionDropdown;

    [SerializeField]
    private Toggle _fullscreenToggle;

    [Space]
    [SerializeField]
    private AudioMixer _audioMixer;

    [Space]
    [SerializeField]
    private SettingsSO _settings;

    /// Internal representation of a single resolution.
    private struct ResItem
    {
        public int Width { get; private set; }
        public int Height { get; private set; }

        public static implicit operator TMP_Dropdown.OptionData(ResItem res) => new TMP_Dropdown.OptionData()
        {
            text = $"{res.Width} x {res.Height}"
        };

        public ResItem(Resolution res)
        {
            Width = res.width;
            Height = res.height;
        }
    }

    private readonly List<ResItem> _resolutions = new List<ResItem>();


    void Start()
    {
        /* populate resolutions */
        foreach (var res in Screen.resolutions.Reverse())
        {
            var item = new ResItem(res);
            // ResItem keeps only width and height, and struct equality compares those fields, so
            // entries differing only in refresh rate become one option.
            if (!_resolutions.Contains(item))
            {
                _resolutions.Add(item);
                _resolutionDropdown.options.Add(item);
            }
        }

        /* set resolution to current with no actual change */
        var current = new ResItem(Screen.currentResolution);
        // Set before any listener is attached, so this selection makes no SetResolution call.
        _resolutionDropdown.value = _resolutions.IndexOf(current);
        _resolutionDropdown.RefreshShownValue();

        /* set callbacks */
        _volumeSlider.onValueChanged.AddListener(OnVolumeChanged);
        _resolutionDropdown.onValueChanged.AddListener(OnResolutionChanged);
        _fullscreenToggle.onValueChanged.AddListener(OnFullscreenChanged);

        /* set saved settings */
        _volumeSlider.value = _settings.Volume;
        _fullscreenToggle.isOn = _settings.Fullscreen;
    }


    /// Immediately applies the settings set in the settings SO.
    public void ApplySettings()
    {
        // Converts a linear slider value to decibels: 1 gives 0 dB, 0.1 gives -20 dB, and 0 gives
        // negative infinity.
        _audioMixer.SetFloat("MasterVolume", Mathf.Log10(_settings.Volume) * 20);
        Screen.fullScreen = _settings.Fullscreen;
    }


    private void OnEnable()
    {
        _volumeSlider.Select();
    }

    /// Bind to the back button's onClick.
    public void Close()
    {
        gameObject.SetActive(false);
        _settings.Save();
    }


    private void OnVolumeChanged(float volume)
    {
        _audioMixer.SetFloat("MasterVolume", Mathf.Log10(volume) * 20);
        _settings.Volume = volume;
    }

    private void OnResolutionChanged(int index)
    {
        Screen.SetResolution(_resolutions[index].Width, _resolutions[index].Height, Screen.fullScreen);
    }

    private void OnFullscreenChanged(bool fullscreen)
    {
        Screen.fullScreen = fullscreen;
        _settings.Fullscreen = fullscreen;
    }
}
