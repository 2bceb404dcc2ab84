/*
 * Shows current and maximum hp as text and opens and closes through animator triggers.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class PlayerHpPanel : MonoBehaviour
{
	[SerializeField]
	private TMP_Text _hpText;
	[SerializeField]
	private Animator _animator;

	public void Show(int curHp, int maxHp)
	{
		// Stopping a pending hide keeps it from switching the panel off after it has been
		// reopened.
		StopAllCoroutines();
		Refresh(curHp, maxHp);
		gameObject.SetActive(true);
		_animator.SetTrigger("Open");
	}

	public void Refresh(int curHp, int maxHp)
	{
		_hpText.text = $"HP: {curHp}/{maxHp}";
	}

	public void Hide()
	{
		// Coroutines can't start on an inactive object, so this check is needed.
		if (gameObject.activeSelf)
		{
			StartCoroutine(DoHide());
		}
	}

	private IEnumerator DoHide()
	{
		_animator.SetTrigger("Close");
		// Half a second lets the close animation play before the object is switched off.
		yield return new WaitForSeconds(.5f);
		gameObject.SetActive(false);
	}
}
