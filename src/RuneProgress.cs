/*
 * Draws a bar that grows from the left edge of its background as progress rises, with a particle
 * effect following its tip. SetFail swaps to a failure effect across the full width.
 */
using UnityEngine;
using UnityEngine.VFX;

public class RuneProgress : MonoBehaviour
{
	[SerializeField]
	private SpriteRenderer _foreground;
	[SerializeField]
	private SpriteRenderer _background;
	[SerializeField]
	private VisualEffect _vfxProgress;
	[SerializeField]
	private VisualEffect _vfxFail;

	private Vector2 _backgroundSize;

	private void Start()
	{
		// The background size is captured once as the full-width reference.
		_backgroundSize = _background.size;
		_foreground.size = Vector2.zero;
	}

	public void SetProgress(float progress)
	{
		var width = _backgroundSize.x * progress;
		_foreground.size = new Vector2(width, _backgroundSize.y);
		// Offsetting by half the missing width keeps the left edge fixed. A background 4 wide at
		// progress 0.5 gives a width of 2 placed at x = -1.
		_foreground.transform.localPosition = new Vector2((width - _backgroundSize.x) / 2, 0);

		// This is the tip's local x plus 0.05. In the same case, 0.05 + 2 - 2 = 0.05.
		var spawnPos = .05f + width - (_backgroundSize.x / 2);
		_vfxProgress.SetFloat("SpawnPos", spawnPos);
		_vfxProgress.enabled = true;
	}

	public void SetFail()
	{
		_vfxFail.SetFloat("SpawnWidth", _backgroundSize.x);
		_vfxFail.enabled = true;
		_vfxProgress.enabled = false;
	}

	public void Close()
	{
		// The progress effect is switched back on so the next round starts with it.
		_vfxProgress.enabled = true;
		_vfxFail.enabled = false;
		gameObject.SetActive(false);
	}
}
