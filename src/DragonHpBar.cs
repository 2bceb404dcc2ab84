/*
 * Copies one HP value onto both the left and right sliders. Set and SetNow forward to the slider
 * methods of the same name.
 */
using UnityEngine;

public class DragonHpBar : MonoBehaviour
{
    [SerializeField] private SmoothSlider _leftSlider;
    [SerializeField] private SmoothSlider _rightSlider;

    public void Set(float value)
    {
        _leftSlider.Set(value);
        _rightSlider.Set(value);
    }

    public void SetNow(float value)
    {
        _leftSlider.SetNow(value);
        _rightSlider.SetNow(value);
    }
}
