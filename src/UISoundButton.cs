/*
 * Plays a click clip when the button is clicked and a select clip when it gains selection, each
 * only if assigned, through the shared UI sound manager at one volume.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class UISoundButton : MonoBehaviour, ISelectHandler
{
    [SerializeField]
    private AudioClip _clickClip;
    [SerializeField]
    private AudioClip _selectClip;
    [SerializeField]
    private float _volume = 0.5f;

    private void Awake()
    {
        var btn = GetComponent<Button>();
        btn.onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        if (_clickClip != null)
        {
            UISoundManager.Instance.PlayClip(_clickClip, _volume);
        }
    }

    /// <summary>
    /// The event system calls this on any selection, including scripted Select calls, which is why
    /// some callers mute the next sound first.
    /// </summary>
    public void OnSelect(BaseEventData _)
	{
        if (_selectClip != null)
        {
            UISoundManager.Instance.PlayClip(_selectClip, _volume);
        }
    }
}
