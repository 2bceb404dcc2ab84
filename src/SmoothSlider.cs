/*
 * Eases a UI slider toward a target each frame with SmoothDamp. Set changes only the target, while
 * SetNow also jumps the slider there at once.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class SmoothSlider : MonoBehaviour
{
	private Slider _slider;
	[SerializeField]
	private float _smooth = 0.3f;

	private float _value;
	private float _velocity;

	private void Awake()
	{
		_slider = GetComponent<Slider>();
	}

	public void Set(float value)
	{
		_value = value;
	}

	public void SetNow(float value)
    {
        _value = value;
		_slider.value = value;
    }

	private void Update()
	{
		// Once the values are approximately equal, updates stop; _smooth is roughly the time in
		// seconds the ease takes.
		if (!Mathf.Approximately(_slider.value, _value))
		{
			_slider.value = Mathf.SmoothDamp(_slider.value, _value, ref _velocity, _smooth);
		}
	}
}
