/*
 * Shows the four runes of the target group as pending and marks each complete when it is found. It
 * also drives the flame intensity from a wrong count, and opens and closes through animator
 * triggers.
 */
using UnityEngine;

public class RuneBox : MonoBehaviour
{
	[SerializeField]
	private Animator _animator;
	[SerializeField]
	private SpriteRenderer _flames;
	[SerializeField]
	private Material _pendingMaterial;
	[SerializeField]
	private Material _completeMaterial;


	[SerializeField]
	private SpriteRenderer[] _runes;
	[SerializeField]
	private Sprite[] _runeSprites;

	private void Start()
	{
		// Start replaces the serialized animator with the one on this object.
		_animator = GetComponent<Animator>();
	}

	public void Open(int correct)
	{
		gameObject.SetActive(true);

		for (int i = 0; i < _runes.Length; i++)
		{
			// Sprites are stored in groups of four, so with four runes, group 2 uses sprites 8 to
			// 11.
			_runes[i].sprite = _runeSprites[correct * 4 + i];
			_runes[i].material = _pendingMaterial;
		}

		// Resetting to 0 clears flames left from an earlier round.
		SetWrongCount(0);

		_animator.SetTrigger("Open");
	}

	public void SetCorrectIndex(int idx)
	{
		_runes[idx].material = _completeMaterial;
	}

	public void SetWrongCount(int cnt)
	{
		_flames.material.SetFloat("_FireIntensity", cnt);
	}

	public void Close()
	{
		_animator.SetTrigger("Close");
	}

	public void Deactivate()
	{
		gameObject.SetActive(false);
	}
}
