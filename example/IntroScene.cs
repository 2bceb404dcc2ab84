using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

public class IntroScene
{
    private const int GroundLayer = 6;

    private readonly InputActionAsset _input = InputActionAsset.Create("Move", "Jump");
    private readonly VolumeProfile _profile = new VolumeProfile();
    private readonly Material _spriteMaterial = new Material("sprite");
    private readonly Sprite _player = new Sprite("player");
    private readonly Sprite _dog = new Sprite("dog sleeping");
    private readonly Sprite _background = new Sprite("background");
    private readonly Sprite _hushingDragon = new Sprite("dragon hushing");
    private readonly Sprite _dragon = new Sprite("dragon");
    private readonly AudioClip[] _runSounds = { new AudioClip("step1", 0.3f), new AudioClip("step2", 0.3f) };
    private readonly AudioClip[] _jumpSounds = { new AudioClip("jump", 0.2f) };
    private readonly AudioClip[] _landSounds = { new AudioClip("land", 0.2f) };
    private readonly AudioClip[] _hurtSounds = { new AudioClip("hurt", 0.3f) };

    public IntroScene()
    {
        _profile.Add<Vignette>();
    }

    public void Build()
    {
        var floor = new GameObject("Floor");
        floor.layer = GroundLayer;
        floor.transform.position = new Vector2(15, -1);
        floor.AddComponent<BoxCollider2D>().size = new Vector2(60, 1);

        var player = Player();
        var dog = Picture("SleepingDog", _dog, new Vector2(-2, 0));
        dog.AddComponent<Animator>();

        var tutorial = new GameObject("MoveTutorial", typeof(RectTransform));
        tutorial.AddComponent<TMP_Text>().text = "Move with A/D, jump with Space";

        var background = Picture("Background", _background, Vector2.zero);
        var mask = new GameObject("SpriteMask");
        var cameraObject = new GameObject("Main Camera");
        cameraObject.transform.position = new Vector2(0, 1);
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<Animator>();
        var camera = cameraObject.AddComponent<IntroCamera>()
            .Set("_backgroundTransform", background.transform).Set("_spriteMaskTransform", mask.transform)
            .Set("_playerTransform", player.transform).Set("_moveTime", 0.3f)
            .Set("_minBackgroundScroll", -5f).Set("_maxBackgroundScroll", 5f).Set("_minX", 0f).Set("_maxX", 25f);
        camera.enabled = false;

        Picture("HushingDragon", _hushingDragon, new Vector2(14, 2)).AddComponent<HushingDragon>()
            .Set("_playerTransform", player.transform).Set("_triggerXPos", 12f);

        var canvas = new GameObject("TransitionCanvas", typeof(RectTransform));
        var transition = new GameObject("Transition");
        var dragon = Picture("TransitionDragon", _dragon, Vector2.zero);
        dragon.transform.SetParent(transition.transform);
        var volume = new GameObject("Global Volume").AddComponent<Volume>();
        volume.profile = _profile;
        var controller = transition.AddComponent<TransitionController>()
            .Set("_canvasAnimator", canvas.AddComponent<Animator>()).Set("_dragonAnimator", dragon.AddComponent<Animator>())
            .Set("_globalVolume", volume);

        new GameObject("IntroManager").AddComponent<IntroManager>()
            .Set("_animDog", dog).Set("_player", player).Set("_tutorial", tutorial)
            .Set("_camera", camera).Set("_transition", controller).Set("_transitionPosX", 25f);
    }

    private GameObject Player()
    {
        var player = new GameObject("Player");
        player.transform.position = new Vector2(0, 0.5f);
        var check = new GameObject("GroundCheck");
        check.transform.SetParent(player.transform);
        check.transform.localPosition = new Vector2(0, -0.5f);
        var renderer = player.AddComponent<SpriteRenderer>();
        renderer.sprite = _player;
        renderer.material = _spriteMaterial;
        player.AddComponent<Animator>();
        var audio = player.AddComponent<AudioSource>();
        var hurtAudio = player.AddComponent<AudioSource>();
        player.AddComponent<BoxCollider2D>().size = Vector2.one;
        player.AddComponent<Rigidbody2D>().gravityScale = 3;
        player.AddComponent<PlayerInput>().actions = _input;
        player.AddComponent<PlayerController>()
            .Set("_jumpForce", 12f).Set("_whatIsGround", (LayerMask)(1 << GroundLayer)).Set("_groundCheck", check.transform);
        player.AddComponent<PlayerAnimationController>();
        player.AddComponent<PlayerAudioController>()
            .Set("_runSounds", _runSounds).Set("_jumpSounds", _jumpSounds).Set("_landSounds", _landSounds)
            .Set("_hurtSounds", _hurtSounds).Set("_audioSource", audio).Set("_hurtAudioSource", hurtAudio);
        player.AddComponent<PlayerPlatformMovement>();
        return player;
    }

    private GameObject Picture(string name, Sprite sprite, Vector2 position)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        var renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = sprite;
        renderer.material = _spriteMaterial;
        return go;
    }
}
