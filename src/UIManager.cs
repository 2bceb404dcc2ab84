/*
 * Runs the battle menu. Open makes the button bar interactable, after a first-time tutorial if
 * needed. Close disables the bar, hides the info text and every submenu, and clears selection. The
 * Back action closes submenus and returns focus to the bar while the menu is open and not paused.
 * Pause hooks save and restore the selected object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

public class UIManager : MonoBehaviour
{
	[SerializeField]
	private TutorialSO _tutorials;
	[Space]
	[SerializeField]
	private ButtonBar _btnBar;
	[SerializeField]
	private InfoCanvas _infoCanvas;
	[Space]
	[SerializeField]
	private GameObject _attackMenu;
	[SerializeField]
	private GameObject _runeMenu;
	[SerializeField]
	private GameObject _itemMenu;
	[Space]
	[SerializeField]
	private AudioClip _backSound;
	[SerializeField]
	private float _backVolume = .5f;

	private Animator _animator;
	private PlayerInput _input;
	private EventSystem _eventSystem;
	private GameObject _selectedGo;
	private bool _isPaused;
	private bool _isOpen;

	private void Start()
	{
		_animator = GetComponent<Animator>();
		_input = GetComponent<PlayerInput>();
		_input.actions["Back"].started += OnBackPressed;
		_eventSystem = EventSystem.current;

		// The menu starts closed.
		Close();
	}

	private void OnDestroy()
	{
		_input.actions["Back"].started -= OnBackPressed;
	}

	public void Open()
	{
		if (!_tutorials.MenuTutorialShown)
		{
			// Open is called again once the tutorial closes.
			_tutorials.ShowMenuTutorial().OnClose += Open;
			return;
		}

		_btnBar.SetInteractable(true);
		_isOpen = true;
	}

	public void Close()
	{
		_btnBar.SetInteractable(false);
		_infoCanvas.Hide();
		_attackMenu.SetActive(false);
		_runeMenu.SetActive(false);
		_itemMenu.SetActive(false);

		// Clearing the selection leaves no disabled button holding focus.
		_eventSystem.SetSelectedGameObject(null);
		_isOpen = false;
	}

	public void Leave()
	{
		_animator.SetTrigger("Leave");
	}

	public void Enter()
	{
		_animator.SetTrigger("Enter");
	}

	public void DisplayInfoText(string text)
	{
		_infoCanvas.Show();
		_infoCanvas.SetText(text);
	}

	public void HideInfoText()
	{
		_infoCanvas.Hide();
	}

	/// <summary>
	/// Run as a coroutine: it shows the canvas, waits a quarter second, morphs the text, then hides
	/// the canvas two seconds later.
	/// </summary>
	public IEnumerator ReplaceInfoText(string text)
	{
		_infoCanvas.Show();
		yield return new WaitForSeconds(.25f);
		_infoCanvas.ReplaceText(text);
		yield return new WaitForSeconds(2f);
		_infoCanvas.Hide();
	}

	public void OnPauseMenuOpen()
	{
		// The focused object is remembered so closing the pause menu can return focus to it.
		_selectedGo = _eventSystem.currentSelectedGameObject;
		_isPaused = true;
	}

	public void OnPauseMenuClose()
	{
        if (_selectedGo != null)
        {
            // Muting only when something will be selected keeps the mute from swallowing a later,
            // unrelated sound.
            UISoundManager.Instance.MuteNextSound();
        }
        _eventSystem.SetSelectedGameObject(_selectedGo);
        _isPaused = false;
    }

	private void OnBackPressed(InputAction.CallbackContext _)
	{
		if (_isOpen && !_isPaused)
		{
			UISoundManager.Instance.PlayClip(_backSound, _backVolume);
			_attackMenu.SetActive(false);
			_runeMenu.SetActive(false);
			_itemMenu.SetActive(false);
			// Making the bar interactable again also focuses its first button.
			_btnBar.SetInteractable(true);
		}
	}
}
