using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public class TitleScene
{
    private const string Story = "Hush now,\nUnder the hill\nSleeps a dragon.\nHush!";

    private readonly InputActionAsset _input = InputActionAsset.Create("Any");
    private readonly AudioClip _typeClip = new AudioClip("type", 0.05f);
    private readonly Sprite _dog = new Sprite("dog");

    public void Build()
    {
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        var animator = canvas.AddComponent<Animator>();
        var back = Text(canvas, "StoryBack");
        var center = Text(canvas, "StoryCenter");
        var fore = Text(canvas, "StoryFore");
        fore.text = Story;
        var dog = new GameObject("Dog", typeof(RectTransform));
        dog.transform.SetParent(canvas.transform);
        dog.AddComponent<Image>().sprite = _dog;

        var manager = new GameObject("TitleManager");
        manager.AddComponent<PlayerInput>().actions = _input;
        var source = manager.AddComponent<AudioSource>();
        manager.AddComponent<TitleManager>()
            .Set("_txtBack", back).Set("_txtCent", center).Set("_txtFore", fore)
            .Set("_imgDog", dog).Set("_canvasAnimator", animator)
            .Set("_audioSource", source).Set("_typeClip", _typeClip);
    }

    private static TMP_Text Text(GameObject canvas, string name)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(canvas.transform);
        return go.AddComponent<TMP_Text>();
    }
}
