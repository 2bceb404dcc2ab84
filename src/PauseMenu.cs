/*
 * Toggles pause on the Esc action of this object's PlayerInput. Opening stores and zeroes
 * Time.timeScale, shows the menu, disables the listed input assets and selects the menu's control.
 * Closing restores the scale, hides the menus and re-enables the assets. The optional UIManager is
 * told of each change, and saved settings are applied once at Start.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;


/// Behaviour for the pause menu.

public class PauseMenu : MonoBehaviour
{
    [SerializeField]
    private UIManager manager;

    [SerializeField]
    private GameObject menuCanvas;

    [SerializeField]
    private Selectable selectOpenMenu;

    [SerializeField]
    private SettingsMenu settingsMenu;

    [SerializeField]
    private InputActionAsset[] _deactivateControls;

    private PlayerInput _input;

    private float _prevTimeScale;

    /// True when the pause menu is open and the game is paused.
    public bool IsPaused { get; private set; }

    /// The one instance of the pause menu.
    public static PauseMenu Instance { get; private set; }


    private void Awake()
    {
        // A newer instance takes the static reference; Destroy here receives the old PauseMenu
        // component, not its GameObject.
        if (Instance != null && Instance != this)
        {
            Destroy(Instance);
        }

        Instance = this;
    }


    private void Start()
    {
        _input = GetComponent<PlayerInput>();
        // Removed again in OnDestroy so the action stops calling into a destroyed menu.
        _input.actions["Esc"].performed += OnEscapePressed;

        settingsMenu.ApplySettings();

        menuCanvas.SetActive(false);
        settingsMenu.gameObject.SetActive(false);
    }


    private void OnDestroy()
    {
        _input.actions["Esc"].performed -= OnEscapePressed;
    }


    /// Bind to the resume button's onClick.
    public void OnResumeClick() => ClosePauseMenu();

    /// Bind to the settings button's onClick.
    public void OnSettingsClick() => settingsMenu.gameObject.SetActive(true);

    /// Bind to the settings back button's onClick.
    public void OnSettingsBackClick() => selectOpenMenu.Select();

    /// Bind to the exit button's onClick.
    public void OnExitClick() => Application.Quit();


    private void OnEscapePressed(InputAction.CallbackContext context)
    {
        if (IsPaused)
        {
            ClosePauseMenu();
            return;
        }

        OpenPauseMenu();
    }


    private void OpenPauseMenu()
    {
        if (manager != null)
        {
            manager.OnPauseMenuOpen();
        }

        // Stored so that closing restores whatever scale was in effect, rather than assuming 1.
        _prevTimeScale = Time.timeScale;
        Time.timeScale = 0;

        menuCanvas.SetActive(true);
        settingsMenu.gameObject.SetActive(false);

        foreach (InputActionAsset asset in _deactivateControls)
        {
            asset.Disable();
        }

        // Gives keyboard and gamepad navigation a starting point in the menu.
        selectOpenMenu.Select();

        IsPaused = true;
    }


    private void ClosePauseMenu()
    {
        if (manager != null)
        {
            manager.OnPauseMenuClose();
        }

        Time.timeScale = _prevTimeScale;

        menuCanvas.SetActive(false);
        settingsMenu.gameObject.SetActive(false);

        foreach (InputActionAsset asset in _deactivateControls)
        {
            asset.Enable();
        }

        IsPaused = false;
    }
}
