/*
 * Shows one buff row. The buff type's integer value indexes the parallel sprite, color and label
 * arrays, so each array needs one entry per BuffType. The duration is drawn as that many copies of
 * _durationChar, so 3 gives the label followed by three characters.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuffDisplayItem : MonoBehaviour
{
    [SerializeField] private Image _buffIcon;
    [SerializeField] private TMP_Text _buffTxt;

    [SerializeField] private Sprite[] _sprites;
    [SerializeField] private Color[] _colors;
    [SerializeField] private string[] _typeTxt;
    [SerializeField] private char _durationChar;

    public void SetBuff(Buff buff)
    {
        var typeNum = (int) buff.Type;
        _buffIcon.sprite = _sprites[typeNum];
        _buffTxt.color = _colors[typeNum];
        _buffTxt.text = $"{_typeTxt[typeNum]}{new string(_durationChar, buff.Duration)}";
    }
}
