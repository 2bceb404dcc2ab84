/*
 * Builds one rune per sprite in the runes asset, relays their clicks, and sets up each round. Open
 * takes the four runes of the target group plus eight random others, hides the rest, and lays the
 * twelve out in shuffled order on a 2 by 6 grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RuneContainer : MonoBehaviour
{
	[SerializeField]
	private RunesSo _runesSo;

	private Rune[] _runes;

	public event Action<bool, int> OnRuneClick;

	private void Start()
	{
		_runes = new Rune[_runesSo.SpriteCount];
		for (int i = 0; i < _runesSo.SpriteCount; i++)
		{
			var rune = Instantiate(_runesSo.RunePrefab, transform);
			// Index i % 4 is the rune's slot within its group of four.
			rune.Initialize(_runesSo.RunesSprites[i], i % 4);
			rune.OnClick += (bool c, int idx) => OnRuneClick.Invoke(c, idx);
			_runes[i] = rune;
		}

		// The container hides itself until Open is called.
		gameObject.SetActive(false);
	}

	public void Open(int correctRune)
	{
		List<Rune> pool = _runes.ToList();
		List<Rune> chosen = new List<Rune>();

		for (int i = 0; i < 4; i++)
		{
			// Removing at the same position four times works because each removal shifts the
			// group's next rune into that spot. For group 1, index 4 is taken four times,
			// collecting runes 4 to 7.
			var rune = pool[correctRune * 4];
			rune.SetIsCorrect(true);
			chosen.Add(rune);
			pool.RemoveAt(correctRune * 4);
		}

		for (int i = 0; i < 8; i++)
		{
			var idx = UnityEngine.Random.Range(0, pool.Count);
			pool[idx].SetIsCorrect(false);
			chosen.Add(pool[idx]);
			pool.RemoveAt(idx);
		}

		for (int i = 0; i < pool.Count; i++)
		{
			pool[i].gameObject.SetActive(false);
		}

		for (int row = 0; row < 2; row++)
		{
			for (int col = 0; col < 6; col++)
			{
				// Cells are 1.5 units apart, so the last cell sits at (7.5, 1.5).
				Vector2 pos = new Vector2(col * 1.5f, row * 1.5f);
				int idx = UnityEngine.Random.Range(0, chosen.Count);
				var rune = chosen[idx];
				chosen.RemoveAt(idx);
				rune.MoveAndDisplay(pos);
				// Only the cell at row 0, column 0 gets focus.
				if (col + row == 0)
					rune.Select();
			}
		}

		gameObject.SetActive(true);
	}

	public void Deactivate()
	{
		foreach (var rune in _runes)
		{
			rune.Deactivate();
		}
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
