/*
 * Writes into a TextMeshPro label in two ways. SetText types the text letter by letter every 0.02
 * s and restarts any typing already running. ReplaceText morphs the visible text into the new one
 * character by character in random order, colouring each changed character.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;

[RequireComponent(typeof(TMP_Text))]
public class TypingText : MonoBehaviour
{
	[SerializeField]
	private Color _swapColor;

	private TMP_Text _text;
	/// <summary>
	/// Only SetText's routine is tracked, so a new SetText stops earlier typing but not a running
	/// replace.
	/// </summary>
	private IEnumerator _routine;

	private void Awake()
	{
		_text = GetComponent<TMP_Text>();
	}

	public void SetText(string text)
	{
		if (_routine != null)
			StopCoroutine(_routine);
		_routine = Type(text);
		StartCoroutine(_routine);
	}

	private IEnumerator Type(string text)
	{
		// Waits one frame if Awake has not cached the label yet.
		if (_text == null)
		{
			yield return null;
		}
		_text.text = "";

		var letters = text.ToCharArray();
		foreach (var letter in letters)
		{
			yield return new WaitForSeconds(.02f);
			_text.text += letter;
		}
	}

	public void ReplaceText(string text)
	{
		StartCoroutine(Replace(text));
	}

	private IEnumerator Replace(string text)
	{
		string linebreaks = "\n";
		// The parsed text is used so colour tags left by an earlier replace are not counted as
		// characters.
		string[] old = _text.GetParsedText().Split(linebreaks, System.StringSplitOptions.None);
		string[] next = text.Split(linebreaks, System.StringSplitOptions.None);

		var totalLen = 0;    // Including all linebreaks.

		var oldBuilder = new StringBuilder();
		var nextBuilder = new StringBuilder();
		var linebreakIdxs = new List<int>();
		// Each line is padded to the longer of its old and new versions so both strings line up
		// character for character. For example, old "ab" and new "wxyz" both become four wide. Old
		// lines beyond the new line count are dropped.
		for (int i = 0; i < next.Length; i++)
		{
			if (i != 0)
			{
				oldBuilder.Append('\n');
				nextBuilder.Append('\n');

				// Each newline's position is recorded so that newlines are left out of the reveal
				// order.
				linebreakIdxs.Add(totalLen);
				totalLen++;
			}

			var oldLine = i < old.Length ? old[i] : "";
			var nextLine = next[i];
			var len = Mathf.Max(oldLine.Length, nextLine.Length);
			totalLen += len;

			oldBuilder.Append(oldLine.PadRight(len));
			nextBuilder.Append(nextLine.PadRight(len));
		}
		List<char> current = new List<char>(oldBuilder.ToString().ToCharArray());
		List<char> target = new List<char>(nextBuilder.ToString().ToCharArray());
		List<Color> colors = Enumerable.Repeat(Color.white, current.Count).ToList();

		var allIdxs = Enumerable.Range(0, totalLen).Except(linebreakIdxs).ToArray();

		for (int i = 0; i < allIdxs.Length; i++)
		{
			// Swapping each position with a random one shuffles the order in which characters
			// change.
			var idx = Random.Range(0, allIdxs.Length);
			(allIdxs[i], allIdxs[idx]) = (allIdxs[idx], allIdxs[i]);
		}

		foreach (var i in allIdxs)
		{
			current[i] = target[i];
			colors[i] = _swapColor;

			// Each step rebuilds the whole string with a colour tag per character; characters not
			// yet changed stay white.
			StringBuilder sb = new StringBuilder();
			for (int k = 0; k < current.Count; k++)
			{
				sb.Append("<#");
				sb.Append(ColorUtility.ToHtmlStringRGB(colors[k]));
				sb.Append('>');
				sb.Append(current[k]);
				sb.Append("</color>");
			}

			_text.text = sb.ToString();
			yield return new WaitForSeconds(.02f);
		}
	}
}
