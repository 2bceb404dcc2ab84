/*
 * Holds the shared battle data and assets, then builds the scene from them. The constructor makes
 * input action assets, ScriptableObjects, the mixer and sprites, fills data such as HP limits,
 * tutorials, runes and starting items, and parks templates under an inactive holder kept across
 * scene loads. Build then creates the scene objects, calls FightMenus and FightPrefabs with this
 * instance, and finally hands every manager to a MainGameManager, so construction must come before
 * Build.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityEngine.VFX;
using static FightKit;

public class FightScene
{
    /// <summary>
    /// Used by Solid and by the player's ground mask, 1 &lt;&lt; 6 = 64.
    /// </summary>
    public const int GroundLayer = 6;
    /// <summary>
    /// Order matters: rune sprite names take Kinds[i / 4] and rune buttons use indexes 0 to 3.
    /// </summary>
    public static readonly string[] Kinds = { "attack", "defense", "speed", "swap" };

    /// <summary>
    /// Each FightScene owns its own kit and assets; FightMenus and FightPrefabs read these fields.
    /// </summary>
    internal readonly FightKit Kit = new FightKit();
    internal readonly InputActionAsset MoveKeys = InputActionAsset.Create("Move", "Jump");
    internal readonly InputActionAsset MenuKeys = InputActionAsset.Create("Back");
    internal readonly InputActionAsset AttackKeys = InputActionAsset.Create("UP", "LEFT", "DOWN", "RIGHT");
    internal readonly InputActionAsset PauseKeys = InputActionAsset.Create("Esc");
    internal readonly InputActionAsset AnyKey = InputActionAsset.Create("Any");
    internal readonly TutorialSO Tutorials = ScriptableObject.CreateInstance<TutorialSO>();
    internal readonly RunesSo Runes = ScriptableObject.CreateInstance<RunesSo>();
    internal readonly ItemStoreSO Items = ScriptableObject.CreateInstance<ItemStoreSO>();
    internal readonly DragonHpSo DragonHp = ScriptableObject.CreateInstance<DragonHpSo>();
    internal readonly PlayerHpSo PlayerHp = ScriptableObject.CreateInstance<PlayerHpSo>();
    internal readonly SettingsSO Settings = ScriptableObject.CreateInstance<SettingsSO>();
    internal readonly AudioMixer Mixer = new AudioMixer("Mixer");
    /// <summary>
    /// Sixteen slots: four kinds times four variants.
    /// </summary>
    internal readonly Sprite[] RuneSprites = new Sprite[16];

    public FightScene()
    {
        // Dragon HP 100 with its enraged threshold at 50; player HP 20.
        DragonHp.Set("_maxHp", 100).Set("_enragedThreshold", 50);
        PlayerHp.Set("_maxHp", 20);
        var assets = new GameObject("FightAssets");
        // Deactivated before anything is added, so the tutorial and rune templates parented here
        // stay inactive.
        assets.SetActive(false);
        // Keeps the holder alive when a new scene loads.
        Object.DontDestroyOnLoad(assets);
        Tutorials.Set("_menuTutorialPrefab", Tutorial(assets, "MenuTutorial",
                "Pick Attack, Runes or Items: click them, or nav left/right and click.\nBack closes a menu. Press Any to go on."))
            .Set("_attackTutorialPrefab", Tutorial(assets, "AttackTutorial",
                "A key shows for 2 s: press it in its last 0.8 s. A mash key: press it about 4 times a second for 3 s.\nW = UP, A = LEFT, S = DOWN, D = RIGHT. Press Any to go on."))
            .Set("_runeTutorialPrefab", Tutorial(assets, "RuneTutorial",
                "Click the four runes shown in the box before the time runs out; a wrong one costs time.\nPress Any to go on."));
        for (var i = 0; i < 16; i++)
        {
            // i / 4 picks the kind and i % 4 + 1 the variant, so i = 5 gives "defense-2" and i =
            // 15 "swap-4".
            RuneSprites[i] = Kit.Sprite($"{Kinds[i / 4]}-{i % 4 + 1}");
        }
        Runes.Set("_runePrefab", Rune(assets)).Set("_runeSprites", RuneSprites);
        // The consumed text carries two placeholders; the five starting items heal 5, 6, 7, 8 and
        // 10.
        Items.Set("_noItemsText", "No items left").Set("_consumedText", "Used {0}\n+{1} HP").Set("_startItems", new[]
        {
            Item("Apple", "A crisp red apple.", 5), Item("Bread", "Half a loaf, still warm.", 6),
            Item("Honey Cake", "Sweet and sticky.", 7), Item("Potion", "A small red potion.", 8),
            Item("Elixir", "It glows faintly.", 10)
        });
    }

    /// <summary>
    /// A second call makes a second set of scene objects. Ui is built before Pause, which needs it,
    /// and the MainGameManager last, once every manager exists.
    /// </summary>
    public void Build()
    {
        new GameObject("EventSystem").AddComponent<EventSystem>();
        Music();
        var uiSound = new GameObject("UISound");
        uiSound.AddComponent<AudioSource>().playOnAwake = false;
        uiSound.AddComponent<UISoundManager>();
        new GameObject("ItemManager").AddComponent<ItemManager>().Set("_itemStore", Items);
        // An inactive root with no parent, so the attack, fight and buff templates built under it
        // stay hidden.
        var prefabs = Go("Prefabs", null, active: false).transform;
        var box = GameBox();
        var dragon = Dragon();
        var player = Player();
        var buffs = Buffs(prefabs);
        var hp = new GameObject("PlayerHp").AddComponent<PlayerHpManager>();
        var hpPanel = Go("HpPanel", hp.transform, -7, -4.5f, rect: true);
        // The label starts at full HP, MaxHp over MaxHp.
        hp.Set("_playerHpSo", PlayerHp).Set("_displayPanel", hpPanel.AddComponent<PlayerHpPanel>()
            .Set("_hpText", Text(hpPanel, $"HP: {PlayerHp.MaxHp}/{PlayerHp.MaxHp}")).Set("_animator", hpPanel.AddComponent<Animator>()));
        var ui = FightMenus.Ui(this);
        var attacks = new GameObject("AttackManager").AddComponent<AttackManager>();
        attacks.Set("_tutorials", Tutorials).Set("_attacks", FightPrefabs.Attacks(this, prefabs));
        var runes = RuneGame();
        // Normal fights are Lightning and FlyBy; Fury is the only enraged fight.
        var fights = new GameObject("FightManager").AddComponent<FightManager>().Set("_player", player).Set("_dragonHp", DragonHp)
            .Set("_normalFights", new[] { FightPrefabs.Lightning(this, prefabs), FightPrefabs.FlyBy(this, prefabs) })
            .Set("_enragedFights", new[] { FightPrefabs.Fury(this, prefabs) });
        FightMenus.Pause(this, ui);
        Death();
        // FPS label at (8, 4.7) with no parent.
        Text(Go("Fps", null, 8, 4.7f, rect: true), "").gameObject.AddComponent<FpsCounter>();
        new GameObject("MainGameManager").AddComponent<MainGameManager>()
            .Set("_uiManager", ui).Set("_buffManager", buffs).Set("_playerHpManager", hp).Set("_dragonHpManager", dragon)
            .Set("_attackManager", attacks).Set("_runeManager", runes).Set("_fightManager", fights).Set("_gameBox", box)
            .Set("_itemStore", Items).Set("_dragonHpSo", DragonHp);
    }

    private Tutorial Tutorial(GameObject assets, string name, string text)
    {
        // Under the inactive holder, so each tutorial is a template; all three share AnyKey.
        var go = Go(name, assets.transform, rect: true);
        Text(go, text);
        go.AddComponent<PlayerInput>().actions = AnyKey;
        return go.AddComponent<Tutorial>();
    }

    private Rune Rune(GameObject assets)
    {
        var go = Go("RuneSlot", assets.transform);
        go.AddComponent<AudioSource>().playOnAwake = false;
        go.AddComponent<Animator>();
        // The face carries the Button and a SpriteRenderer with no sprite and no material, as
        // Picture leaves both null for null names.
        var face = Go("Rune", go.transform);
        face.AddComponent<Button>();
        Kit.Picture(face, null, null);
        return go.AddComponent<Rune>().Set("_defaultMaterial", Kit.Material("rune")).Set("_correctMaterial", Kit.Material("rune-right"))
            .Set("_incorrectMaterial", Kit.Material("rune-wrong")).Set("_correctSfx", Kit.Clip("rune-right")).Set("_incorrectSfx", Kit.Clip("rune-wrong"));
    }

    /// <summary>
    /// Each call makes a fresh ItemSO.
    /// </summary>
    private static ItemSO Item(string name, string description, int heal) => ScriptableObject.CreateInstance<ItemSO>()
        .Set("_itemName", name).Set("_itemDescription", description).Set("_itemHealAmount", heal);

    private void Music()
    {
        var go = new GameObject("Music");
        go.AddComponent<AudioSource>().playOnAwake = false;
        go.AddComponent<Animator>();
        // The low-pass curve eases from 1 at time 0 to 0 at time 1; both tracks are 120 s clips.
        go.AddComponent<MusicManager>().Set("_audioMixer", Mixer).Set("_lowpassCurve", AnimationCurve.EaseInOut(0, 1, 1, 0))
            .Set("_lowpassFrequency", 500f).Set("_firstTrack", Kit.Clip("battle-theme", 120)).Set("_secondTrack", Kit.Clip("enraged-theme", 120));
    }

    private GameBox GameBox()
    {
        var go = new GameObject("GameBox");
        go.AddComponent<Animator>();
        var background = Go("Background", go.transform);
        Kit.Picture(background, "box-background");
        var borders = Go("Borders", go.transform);
        // Four border pictures share the "box-border" sprite; the corners below are empty objects.
        foreach (var side in new[] { "Top", "Left", "Bottom", "Right" })
        {
            Kit.Picture(Go("Border" + side, borders.transform), "box-border");
        }
        var corners = Go("Corners", go.transform);
        foreach (var corner in new[] { "TopRight", "TopLeft", "BottomLeft", "BottomRight" })
        {
            Go("Corner" + corner, corners.transform);
        }
        // Colliders start inactive: a floor 12 wide at y = -4 and two walls 8 tall at x = ±5.5,
        // all on GroundLayer.
        var colliders = Go("Colliders", go.transform, active: false);
        Solid(Go("Floor", colliders.transform, 0, -4), 12, 1);
        Solid(Go("WallLeft", colliders.transform, -5.5f, -0.5f), 1, 8);
        Solid(Go("WallRight", colliders.transform, 5.5f, -0.5f), 1, 8);
        return go.AddComponent<GameBox>().Set("background", background).Set("borders", borders).Set("corners", corners)
            .Set("colliders", colliders).Set("animCurve", AnimationCurve.EaseInOut(0, 0, 1, 1));
    }

    internal static BoxCollider2D Solid(GameObject go, float w, float h)
    {
        // The ground layer lets the player's ground mask detect the object.
        go.layer = GroundLayer;
        var box = go.AddComponent<BoxCollider2D>();
        box.size = V(w, h);
        return box;
    }

    private DragonHpManager Dragon()
    {
        // The dragon sprite sits at y = 3.5 with no parent; its renderer is handed to
        // DragonHpManager below.
        var dragon = Go("Dragon", null, 0, 3.5f);
        Kit.Picture(dragon, "dragon", "dragon");
        var go = new GameObject("DragonHp");
        go.AddComponent<Animator>();
        var bar = Go("DragonHpBar", go.transform, 0, 4.6f).AddComponent<DragonHpBar>();
        // Two sliders at x = -2 and 2 form the dragon bar.
        bar.Set("_leftSlider", Bar("DragonHpLeft", bar.transform, -2)).Set("_rightSlider", Bar("DragonHpRight", bar.transform, 2));
        // The victory canvas and enraged glow start inactive; enrage and death effects and sounds
        // start disabled.
        var victory = Go("VictoryCanvas", null, active: false, rect: true);
        Text(victory, "Victory!\nThe dragon is gone.");
        var enraged = Go("EnragedVfx", go.transform, 0, 3.5f, active: false);
        Kit.Picture(enraged, "enraged-glow");
        return go.AddComponent<DragonHpManager>().Set("_hpSo", DragonHp).Set("_hpBar", bar).Set("_enragedVfx", enraged)
            .Set("_enrageVfx", Effect("EnrageVfx", go.transform)).Set("_enrageSfx", Sound("EnrageSfx", go.transform, "dragon-roar", 2))
            .Set("_deathVfx", Effect("DeathVfx", go.transform)).Set("_deathSfx", Sound("DeathSfx", go.transform, "dragon-death", 3))
            .Set("_dissolveTime", 3f).Set("_dragonRenderer", dragon.GetComponent<SpriteRenderer>())
            .Set("_victoryCanvas", victory.AddComponent<VictoryCanvas>());
    }

    private static SmoothSlider Bar(string name, Transform parent, float x, float y = 0)
    {
        var go = Go(name, parent, x, y, rect: true);
        // A value of 1 starts the slider full in Slider's default 0 to 1 range.
        go.AddComponent<Slider>().value = 1;
        return go.AddComponent<SmoothSlider>();
    }

    /// <summary>
    /// Effects and sounds from these helpers are created disabled.
    /// </summary>
    private static VisualEffect Effect(string name, Transform parent)
    {
        var vfx = Go(name, parent).AddComponent<VisualEffect>();
        vfx.enabled = false;
        return vfx;
    }

    private AudioSource Sound(string name, Transform parent, string clip, float length)
    {
        var source = Go(name, parent).AddComponent<AudioSource>();
        source.clip = Kit.Clip(clip, length);
        source.enabled = false;
        return source;
    }

    private Player Player()
    {
        var go = Go("Player", null, 0, -3);
        go.tag = "Player";
        var check = Go("GroundCheck", go.transform, 0, -0.5f);
        Kit.Picture(go, "player");
        go.AddComponent<Animator>();
        // Two sources sit on one object: the first added becomes the step source and the second
        // the hurt source, by the order of the Set calls below.
        var steps = go.AddComponent<AudioSource>();
        var hurt = go.AddComponent<AudioSource>();
        go.AddComponent<BoxCollider2D>();
        // Gravity scale 3 with a jump force of 12.
        go.AddComponent<Rigidbody2D>().gravityScale = 3;
        go.AddComponent<PlayerInput>().actions = MoveKeys;
        // The cast of 1 << GroundLayer gives a mask matching only layer 6.
        go.AddComponent<PlayerController>().Set("_jumpForce", 12f).Set("_whatIsGround", (LayerMask)(1 << GroundLayer)).Set("_groundCheck", check.transform);
        go.AddComponent<PlayerAnimationController>();
        go.AddComponent<PlayerAudioController>().Set("_runSounds", new[] { Kit.Clip("step-1"), Kit.Clip("step-2") })
            .Set("_jumpSounds", new[] { Kit.Clip("jump", 0.2f) }).Set("_landSounds", new[] { Kit.Clip("land", 0.2f) })
            .Set("_hurtSounds", new[] { Kit.Clip("hurt-1"), Kit.Clip("hurt-2") }).Set("_audioSource", steps).Set("_hurtAudioSource", hurt);
        go.AddComponent<PlayerPlatformMovement>();
        // The health slider floats 0.8 above the player.
        return go.AddComponent<Player>().Set("_invulnerableTime", 1f).Set("_hpSo", PlayerHp).Set("_healthSlider", Bar("PlayerHealth", go.transform, 0, 0.8f));
    }

    private BuffManager Buffs(Transform prefabs)
    {
        // The buff item is a template under the inactive prefabs root; its label is the TMP_Text
        // added by Text.
        var item = Go("BuffItem", prefabs, rect: true);
        Text(item, "");
        var icon = Go("BuffIcon", item.transform, -1, 0, rect: true).AddComponent<Image>();
        // Sprites, colors and labels follow the Kinds order: attack, defense, speed, swap.
        item.AddComponent<BuffDisplayItem>().Set("_buffIcon", icon).Set("_buffTxt", item.GetComponent<TMP_Text>())
            .Set("_sprites", new[] { Kit.Sprite("buff-attack"), Kit.Sprite("buff-defense"), Kit.Sprite("buff-speed"), Kit.Sprite("buff-swap") })
            .Set("_colors", new[] { new Color(0.9f, 0.2f, 0.2f), new Color(0.2f, 0.4f, 0.9f), new Color(0.2f, 0.8f, 0.3f), new Color(0.7f, 0.3f, 0.9f) })
            .Set("_typeTxt", new[] { "ATTACK ", "DEFENSE ", "SPEED ", "SWAP " }).Set("_durationChar", '|');
        var go = new GameObject("Buffs");
        // The panel starts inactive; its default position is (-7, 1) and its quick position (0,
        // 1).
        var panel = Go("BuffPanel", go.transform, active: false, rect: true);
        var offset = Go("PanelOffset", panel.transform, rect: true);
        var list = Go("BuffList", offset.transform, rect: true);
        panel.AddComponent<BuffDisplayPanel>().Set("_itemPrefab", item.GetComponent<BuffDisplayItem>()).Set("_panelOffset", offset.transform)
            .Set("_container", list).Set("_animator", panel.AddComponent<Animator>()).Set("_defaultPos", V(-7, 1)).Set("_quickPos", V(0, 1));
        return go.AddComponent<BuffManager>().Set("_displayPanel", panel.GetComponent<BuffDisplayPanel>());
    }

    private RuneManager RuneGame()
    {
        var go = new GameObject("RuneManager");
        // RuneContainer gets the RunesSo that holds the rune template and the 16 sprites.
        var container = Go("RuneContainer", go.transform, -3.75f, -3.25f).AddComponent<RuneContainer>().Set("_runesSo", Runes);
        var boxGo = Go("RuneBox", go.transform, 0, 1, active: false);
        var finds = new SpriteRenderer[4];
        for (var i = 0; i < 4; i++)
        {
            // x = i * 1.5 - 2.25 centres four slots at -2.25, -0.75, 0.75 and 2.25; the renderers
            // start with no sprite.
            finds[i] = Kit.Picture(Go("Find" + (i + 1), boxGo.transform, i * 1.5f - 2.25f), null, null);
        }
        var box = boxGo.AddComponent<RuneBox>().Set("_animator", boxGo.AddComponent<Animator>())
            .Set("_flames", Kit.Picture(Go("Flames", boxGo.transform), null, "flames")).Set("_pendingMaterial", Kit.Material("rune-pending"))
            .Set("_completeMaterial", Kit.Material("rune-found")).Set("_runes", finds).Set("_runeSprites", RuneSprites);
        // The progress bar starts inactive and owns a progress effect and a fail effect, both
        // disabled.
        var progressGo = Go("RuneProgress", go.transform, 0, -0.5f, active: false);
        var back = Kit.Picture(Go("ProgressBack", progressGo.transform), "progress-back");
        back.size = V(6, 0.5f);
        var progress = progressGo.AddComponent<RuneProgress>().Set("_foreground", Kit.Picture(Go("ProgressFill", progressGo.transform), "progress-fill"))
            .Set("_background", back).Set("_vfxProgress", Effect("ProgressVfx", progressGo.transform)).Set("_vfxFail", Effect("FailVfx", progressGo.transform));
        // Six seconds in total, 0.75 s per wrong rune, buff duration 3.
        return go.AddComponent<RuneManager>().Set("_tutorials", Tutorials).Set("_totalTime", 6f).Set("_penaltyTime", 0.75f).Set("_buffDuration", 3)
            .Set("_runeContainer", container).Set("_runeBox", box).Set("_runeProgress", progress);
    }

    private void Death()
    {
        // Also builds the two orthographic cameras, size 5 each, under one parent that is handed
        // to the death handler.
        var cameras = Go("Cameras", null);
        Go("Main Camera", cameras.transform).AddComponent<Camera>().orthographicSize = 5;
        Go("UI Camera", cameras.transform).AddComponent<Camera>().orthographicSize = 5;
        var vignette = Go("Vignette", null, active: false);
        // The vignette and death canvas start inactive.
        var canvas = Go("DeathCanvas", null, active: false, rect: true);
        Text(canvas, "You died.");
        var handler = new GameObject("PlayerDeath").AddComponent<PlayerDeathHandler>();
        // DeathCanvas is added before the handler is configured, which then finds it with
        // GetComponent.
        canvas.AddComponent<DeathCanvas>().Set("_deathHandler", handler);
        // The Retry button gets no click handler or sound here.
        Kit.Button("Retry", canvas.transform, null, false);
        handler.Set("_playerHpSo", PlayerHp).Set("_cameras", cameras.transform).Set("_vignette", Kit.Picture(vignette, "vignette", "vignette"))
            .Set("_deathCanvas", canvas.GetComponent<DeathCanvas>()).Set("_targetZoom", 2f).Set("_zoomSpeed", 1.5f);
    }
}
