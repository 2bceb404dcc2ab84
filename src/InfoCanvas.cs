/*
 * Relays text to a typing label and shows or hides the whole canvas object.
 */
using UnityEngine;

public class InfoCanvas : MonoBehaviour
{
	[SerializeField]
	private TypingText _infoTxt;

	public void SetText(string text)
	{
		_infoTxt.SetText(text);
	}

	public void ReplaceText(string text)
	{
		_infoTxt.ReplaceText(text);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
