/*
 * A clickable rune that, on its first press in a round, shows right or wrong through its material,
 * a sound and an animator trigger, then reports its correctness and index. The container sets the
 * sprite and index once and marks correctness each round. MoveAndDisplay resets the rune for a new
 * round, and Deactivate disables its button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Rune : MonoBehaviour
{
	[SerializeField]
	private Material _defaultMaterial;
	[SerializeField]
	private Material _correctMaterial;
	[SerializeField]
	private Material _incorrectMaterial;
	[Space]
	[SerializeField]
	private AudioClip _correctSfx;
	[SerializeField]
	private AudioClip _incorrectSfx;

	private SpriteRenderer _spriteRenderer;
	private AudioSource _audioSource;
	private Animator _animator;
	private Button _button;

	/// <summary>
	/// This is the rune's slot within its group of four, which the rune box uses to light the
	/// matching slot.
	/// </summary>
	private int _runeIndex;
	private bool _correct;
	private bool _wasPressed;

	public event Action<bool, int> OnClick;

	private void Awake()
	{
		_spriteRenderer = GetComponentInChildren<SpriteRenderer>();
		_spriteRenderer.material = _defaultMaterial;
		_audioSource = GetComponent<AudioSource>();
		_animator = GetComponent<Animator>();
		_button = GetComponentInChildren<Button>();
		_button.onClick.AddListener(OnButtonClick);

		// The rune starts hidden and appears only through MoveAndDisplay.
		gameObject.SetActive(false);
	}

	private void OnButtonClick()
	{
		if (!_wasPressed)
		{
			_spriteRenderer.material = _correct ? _correctMaterial : _incorrectMaterial;
			_audioSource.PlayOneShot(_correct ? _correctSfx : _incorrectSfx);
			_animator.SetTrigger(_correct ? "Glow" : "Fire");
			OnClick.Invoke(_correct, _runeIndex);

			// Setting this after the event means each rune reports at most once per round, until
			// MoveAndDisplay clears it.
			_wasPressed = true;
		}
	}

	public void Initialize(Sprite sprite, int runeIdx)
	{
		_spriteRenderer.sprite = sprite;
		_runeIndex = runeIdx;
	}

	public void MoveAndDisplay(Vector2 pos)
	{
		// Restoring the default material removes the previous round's right or wrong look.
		_spriteRenderer.material = _defaultMaterial;
		transform.localPosition = pos;
		_wasPressed = false;
		gameObject.SetActive(true);
		// This re-enables the button that Deactivate turned off at the end of the last round.
		_button.enabled = true;
	}

	public void SetIsCorrect(bool correct)
	{
		_correct = correct;
	}

	public void Select()
	{
		_button.Select();
	}

	public void Deactivate()
	{
		_button.enabled = false;
	}
}
