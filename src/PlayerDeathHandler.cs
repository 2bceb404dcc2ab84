/*
 * Plays the death sequence when the shared hp asset raises its death event. The music fades, time
 * slows to a tenth, and the cameras zoom and pan onto the player while a vignette closes around
 * them. The death canvas then appears and time stops. Retry restores the time scale and reloads
 * the active scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlayerDeathHandler : MonoBehaviour
{
	[SerializeField]
	private PlayerHpSo _playerHpSo;
	[SerializeField]
	private Transform _cameras;
	[SerializeField]
	private SpriteRenderer _vignette;
	[SerializeField]
	private DeathCanvas _deathCanvas;
	[Space]
	[SerializeField]
	private float _targetZoom = 1;
	[SerializeField]
	private float _zoomSpeed = 1;
	[SerializeField]
	private float _panSpeed = 1;
	[SerializeField]
	private float _vignetteAmount = .5f;


	private void Start()
	{
		_playerHpSo.OnDeath += OnPlayerDeath;
	}

	private void OnDestroy()
	{
		_playerHpSo.OnDeath -= OnPlayerDeath;
	}

	private void OnPlayerDeath()
	{
		StartCoroutine(PlayerDeath());
	}

	public void OnRetry()
	{
		// The time scale carries over a scene load, so it must be restored here or the reloaded
		// scene would stay frozen at the 0 set by the death sequence.
		Time.timeScale = 1;

		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	private IEnumerator PlayerDeath()
	{
		MusicManager.Instance.DampAndFade();

		yield return null;

		Time.timeScale = 0.1f;

		// Every camera under the rig is zoomed to the same size, starting from the first camera's
		// size.
		var cameras = _cameras.GetComponentsInChildren<Camera>();
		var cameraSize = cameras[0].orthographicSize;
		var cameraVelocity = Vector3.zero;

		var player = GameObject.FindGameObjectWithTag("Player");
		var playerSr = player.GetComponent<SpriteRenderer>();
		// Moving the player's sprite to a high foreground order keeps it drawn above the vignette.
		playerSr.sortingLayerName = "Foreground";
		playerSr.sortingOrder = 100;

		var vignetteRadius = 2f;
		_vignette.gameObject.SetActive(true);
		_vignette.material.SetFloat("_Radius", vignetteRadius);

		// Unscaled time drives the loop, because at a time scale of 0.1 scaled time would make the
		// zoom ten times slower.
		while (cameraSize > _targetZoom)
		{
			cameraSize -= Time.unscaledDeltaTime * _zoomSpeed;
			foreach (var cam in cameras)
			{
				cam.orthographicSize = cameraSize;
			}

			var oldCamPos = _cameras.position;
			var newCamPos = player.transform.position;
			newCamPos.z = oldCamPos.z;
			// SmoothDamp is given the unscaled delta for the same reason, and the unlimited
			// maximum speed means only _panSpeed sets how fast it eases.
			_cameras.position = Vector3.SmoothDamp(oldCamPos, newCamPos, ref cameraVelocity, _panSpeed, float.MaxValue, Time.unscaledDeltaTime);

			// The radius shrinks from 2 and is clamped at 0, so it can close fully before the zoom
			// ends.
			vignetteRadius = Mathf.Max(0, vignetteRadius - Time.unscaledDeltaTime * _vignetteAmount);
			_vignette.material.SetFloat("_Radius", vignetteRadius);
			// The vignette is sized to the visible area. For example, size 3 on a 1920 by 1080
			// screen gives a height of 6 and a width of about 10.67.
			_vignette.transform.localScale = new Vector2(cameraSize * 2f / Screen.height * Screen.width, cameraSize * 2f);
			_vignette.transform.position = (Vector2)_cameras.position;

			yield return null;
		}

		_deathCanvas.gameObject.SetActive(true);

		// The time scale stays at 0 until OnRetry resets it.
		Time.timeScale = 0f;
	}
}
