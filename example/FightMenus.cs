/*
 * Builds the battle menus: a bar of three opener buttons over attack, rune and item menus, and a
 * pause menu with a settings page. Components are wired by setting their private fields through
 * Fields.Set chains, so each field name string must match a field on that component or the build
 * throws. Ui must run before Pause, whose PauseMenu receives the UIManager that Ui returns.
 */
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using static FightKit;

public static class FightMenus
{
    public static UIManager Ui(FightScene scene)
    {
        var kit = scene.Kit;
        var go = new GameObject("UI");
        go.AddComponent<Animator>();
        go.AddComponent<PlayerInput>().actions = scene.MenuKeys;
        var bar = Go("ButtonBar", go.transform, 0, -4.5f, rect: true).AddComponent<ButtonBar>();
        var info = Go("InfoCanvas", go.transform, 0, -2, rect: true);
        var infoText = Go("InfoText", info.transform, rect: true).AddComponent<TypingText>().Set("_swapColor", new Color(1, 0.8f, 0.2f));
        // The three menus start hidden; their openers show them.
        var attackMenu = Go("AttackMenu", go.transform, active: false, rect: true);
        var runeMenu = Go("RuneMenu", go.transform, active: false, rect: true);
        var itemMenu = Go("ItemMenu", go.transform, active: false, rect: true);
        // Links the openers left to right: Attack, Runes, Items.
        Chain(true, Opener(kit, bar, "Attack", attackMenu), Opener(kit, bar, "Runes", runeMenu), Opener(kit, bar, "Items", itemMenu));

        var attacks = attackMenu.AddComponent<AttackMenu>();
        // The two attack buttons pass indexes 0 and 1 and are linked vertically.
        Chain(false, kit.Button("Triple Slash", attackMenu.transform, () => attacks.OnButtonClick(0)),
            kit.Button("Bow Shot", attackMenu.transform, () => attacks.OnButtonClick(1)));
        var runes = runeMenu.AddComponent<RuneMenu>();
        var runeButtons = new Selectable[4];
        for (var i = 0; i < 4; i++)
        {
            // A copy per pass is needed: the lambdas would otherwise all share the loop variable
            // and see 4 after the loop.
            var id = i;
            // Labels come from FightScene.Kinds, so index 3 reads "SWAP".
            runeButtons[i] = kit.Button(FightScene.Kinds[i].ToUpperInvariant(), runeMenu.transform, () => runes.OnButtonClick(id));
        }
        Chain(false, runeButtons);
        ItemList(scene, itemMenu.transform);

        // Each Set returns the UIManager, so the chain adds InfoCanvas to the info object and
        // hands it the typing text on the way.
        return go.AddComponent<UIManager>().Set("_tutorials", scene.Tutorials).Set("_btnBar", bar)
            .Set("_infoCanvas", info.AddComponent<InfoCanvas>().Set("_infoTxt", infoText))
            .Set("_attackMenu", attackMenu).Set("_runeMenu", runeMenu).Set("_itemMenu", itemMenu).Set("_backSound", kit.Clip("ui-back"));
    }

    /// <summary>
    /// Clicking an opener disables the whole bar before showing its menu.
    /// </summary>
    private static Button Opener(FightKit kit, ButtonBar bar, string name, GameObject menu) => kit.Button(name, bar.transform, () =>
    {
        bar.SetInteractable(false);
        menu.SetActive(true);
    });

    private static void ItemList(FightScene scene, Transform menu)
    {
        var kit = scene.Kit;
        var go = Go("ItemList", menu, rect: true);
        // Scroll buttons get no click handler and no click sound.
        var up = kit.Button("ScrollUp", go.transform, null, false);
        var slots = new ItemButton[3];
        var chain = new Selectable[4];
        chain[0] = up;
        for (var i = 0; i < 3; i++)
        {
            // Slots keep the default sound; their click goes to the ItemButton added next, wired
            // at the following AddListener.
            var button = kit.Button("Slot" + (i + 1), go.transform, null);
            var slot = button.gameObject.AddComponent<ItemButton>().Set("_btn", button).Set("_txt", Text(button.gameObject, ""));
            button.onClick.AddListener(slot.Click);
            slots[i] = slot;
            // The vertical chain runs from the scroll-up button through the three slots; slot i
            // sits at chain index i + 1.
            chain[i + 1] = button;
        }
        Chain(false, chain);
        var down = kit.Button("ScrollDown", go.transform, null, false);
        // The thumb sits in a 10 by 120 bar placed at x = 4.
        var thumb = Go("ScrollThumb", Rect("Scrollbar", go.transform, 10, 120, 4).transform, rect: true);
        kit.Picture(thumb, "scroll-thumb");
        go.AddComponent<ItemScroller>().Set("_scrollUp", up.gameObject.AddComponent<ItemScrollButton>())
            .Set("_scrollDown", down.gameObject.AddComponent<ItemScrollButton>()).Set("_scrollbar", thumb.AddComponent<ItemScrollbar>())
            .Set("_itemSlots", slots).Set("_descriptionText", Go("Description", go.transform, rect: true).AddComponent<TypingText>())
            .Set("_itemStore", scene.Items);
    }

    public static void Pause(FightScene scene, UIManager ui)
    {
        var kit = scene.Kit;
        var go = new GameObject("PauseMenu");
        go.AddComponent<PlayerInput>().actions = scene.PauseKeys;
        var pause = go.AddComponent<PauseMenu>();
        var canvas = Go("PauseCanvas", go.transform, active: false, rect: true);
        Text(canvas, "Paused");
        // Resume is also handed to the PauseMenu as selectOpenMenu.
        var resume = kit.Button("Resume", canvas.transform, pause.OnResumeClick);
        Chain(false, resume, kit.Button("Settings", canvas.transform, pause.OnSettingsClick), kit.Button("Exit", canvas.transform, pause.OnExitClick));

        var menu = Go("SettingsMenu", go.transform, active: false, rect: true);
        var settings = menu.AddComponent<SettingsMenu>();
        var volume = Go("Volume", menu.transform, rect: true).AddComponent<Slider>();
        // A stored volume below 0.0001 is clamped up by the slider; the maximum stays at the
        // Slider default of 1.
        volume.minValue = 0.0001f;
        volume.value = scene.Settings.Volume;
        var resolution = Dropdown(menu.transform);
        var fullscreen = Go("Fullscreen", menu.transform, rect: true).AddComponent<Toggle>();
        fullscreen.isOn = scene.Settings.Fullscreen;
        Text(Go("FullscreenLabel", fullscreen.transform, rect: true), "Fullscreen");
        fullscreen.gameObject.AddComponent<ToggleableText>().Set("_offColor", new Color(0.5f, 0.5f, 0.5f)).Set("_onColor", new Color(0.4f, 1, 0.4f));
        // Back closes the settings page before telling the pause menu.
        Chain(false, volume, resolution, fullscreen, kit.Button("Back", menu.transform, () =>
        {
            settings.Close();
            pause.OnSettingsBackClick();
        }));
        settings.Set("_volumeSlider", volume).Set("_resolutionDropdown", resolution).Set("_fullscreenToggle", fullscreen)
            .Set("_audioMixer", scene.Mixer).Set("_settings", scene.Settings);
        // The pause menu receives the move, menu and attack key assets, but not PauseKeys, which
        // drive this menu's own PlayerInput.
        pause.Set("manager", ui).Set("menuCanvas", canvas).Set("selectOpenMenu", resume).Set("settingsMenu", settings)
            .Set("_deactivateControls", new[] { scene.MoveKeys, scene.MenuKeys, scene.AttackKeys });
    }

    private static TMP_Dropdown Dropdown(Transform parent)
    {
        var dropdown = Go("Resolution", parent, rect: true).AddComponent<TMP_Dropdown>();
        dropdown.captionText = Text(Go("Caption", dropdown.transform, rect: true), "");
        var template = Rect("Template", dropdown.transform, 160, 60);
        // The template stays inactive; the dropdown copies it to show its list.
        template.SetActive(false);
        var scroll = template.AddComponent<ScrollRect>();
        scroll.viewport = (RectTransform)Rect("Viewport", template.transform, 160, 60).transform;
        scroll.content = (RectTransform)Rect("Content", scroll.viewport, 160, 20).transform;
        var item = Rect("Item", scroll.content, 160, 20);
        item.AddComponent<Toggle>();
        // Each item gets the same ScrollRect through its "sr" field.
        item.AddComponent<AutoScrollDropdownItem>().Set("sr", scroll);
        Text(Go("ItemLabel", item.transform, rect: true), "");
        dropdown.template = (RectTransform)template.transform;
        return dropdown;
    }
}
