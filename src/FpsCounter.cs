/*
 * Shows a frames-per-second figure, refreshed at most once per second of real time.
 */
using TMPro;
using UnityEngine;

[RequireComponent(typeof(TMP_Text))]
public class FpsCounter : MonoBehaviour
{
	private TMP_Text _fpsText;
	private float _timer;

	private void Awake()
	{
		_fpsText = GetComponent<TMP_Text>();

		_timer = 0;
	}

	private void Update()
	{
		if (Time.unscaledTime > _timer)
		{
			// The figure comes from the last frame's duration alone, so 0.016 s gives 62.
			var fps = (int)(1f / Time.unscaledDeltaTime);
			_fpsText.text = fps.ToString();
			_timer = Time.unscaledTime + 1;
		}
	}
}
