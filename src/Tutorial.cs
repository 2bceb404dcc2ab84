/*
 * Freezes time while the tutorial exists and closes it on any input unless the pause menu is open.
 * Destroying the object restores the time scale.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;

public class Tutorial : MonoBehaviour
{
	private PlayerInput _input;

	public event Action OnClose;

	private void Start()
	{
		_input = GetComponent<PlayerInput>();
		_input.actions["Any"].performed += OnButtonPressed;

		Time.timeScale = 0;
	}

	private void OnDestroy()
	{
		_input.actions["Any"].performed -= OnButtonPressed;

		Time.timeScale = 1;
	}

	private void OnButtonPressed(InputAction.CallbackContext _)
	{
		StartCoroutine(End());
	}

	private IEnumerator End()
	{
		yield return null;

		if (!PauseMenu.Instance.IsPaused)
		{
			Destroy(gameObject);
			// Destroy takes effect at the end of the frame, so listeners run before OnDestroy sets
			// the time scale back to 1.
			OnClose?.Invoke();
		}
	}
}
