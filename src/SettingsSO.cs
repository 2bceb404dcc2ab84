/*
 * Volume and fullscreen settings stored in PlayerPrefs. Awake loads them and keeps the defaults
 * for missing keys, and Save writes them back and flushes.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/Settings")]
public class SettingsSO : ScriptableObject
{
    public float Volume { get; set; } = 0.5f;
    public bool Fullscreen { get; set; } = true;

    public void Save()
    {
        PlayerPrefs.SetFloat("Volume", Volume);
        // PlayerPrefs has no bool type, so fullscreen is stored as 1 or 0.
        PlayerPrefs.SetInt("Fullscreen", Fullscreen ? 1 : 0);
        PlayerPrefs.Save();
    }

    private void Awake()
    {
        Volume = PlayerPrefs.GetFloat("Volume", Volume);
        Fullscreen = PlayerPrefs.GetInt("Fullscreen", Fullscreen ? 1 : 0) == 1;
    }
}
