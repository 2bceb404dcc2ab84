/*
 * Hooks the retry button found among its children up to the death handler and focuses it when the
 * canvas first becomes active.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathCanvas : MonoBehaviour
{
	[SerializeField]
	private PlayerDeathHandler _deathHandler;

	private Button _retryButton;

	private void Start()
	{
		_retryButton = GetComponentInChildren<Button>();
		_retryButton.onClick.AddListener(OnRetryClick);
		_retryButton.Select();
	}

	private void OnRetryClick()
	{
		_deathHandler.OnRetry();
	}
}
