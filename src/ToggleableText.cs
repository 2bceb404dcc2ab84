using UnityEngine;
using UnityEngine.UI;
using TMPro;


/// A Toggle with colour settings for toggle on/off.

public class ToggleableText : MonoBehaviour
{
    [SerializeField]
    private Color _offColor, _onColor;


    private TMP_Text text;
    private Toggle toggle;


    void Start()
    {
        text = GetComponentInChildren<TMP_Text>();
        toggle = GetComponent<Toggle>();

        toggle.onValueChanged.AddListener(OnToggleValueChanged);

        /* initial setup */
        OnToggleValueChanged(toggle.isOn);
    }


    /// Action to perform when the toggle is turned on/off.
    private void OnToggleValueChanged(bool isOn)
    {
        text.color = isOn ? _onColor : _offColor;
    }
}
