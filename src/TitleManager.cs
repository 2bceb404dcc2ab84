/*
 * Runs the title screen: it types out a story letter by letter, then shrinks it to the first
 * letter of each line, shows a picture and waits for any input to load the next scene. Start
 * launches the Type coroutine, which runs the whole sequence on fixed delays. Continue is only
 * subscribed at the very end, so earlier presses do nothing.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class TitleManager : MonoBehaviour
{
    [SerializeField]
    private TMP_Text _txtBack;
    
    [SerializeField]
    private TMP_Text _txtCent;
    
    [SerializeField]
    private TMP_Text _txtFore;
    
    [Space]
    
    [SerializeField]
    private GameObject _imgDog;

    [Space]

    [SerializeField]
    private Animator _canvasAnimator;

    [Space]

    [SerializeField]
    private AudioSource _audioSource;
    
    [SerializeField]
    private AudioClip _typeClip;
    
    private PlayerInput _input;

    private void Start()
    {
        _input = GetComponent<PlayerInput>();

        StartCoroutine(Type());
    }

    private IEnumerator Type()
    {
        _imgDog.SetActive(false);
        
        // The story is read from the foreground text as it was authored. Then all three layered
        // texts are cleared so they can be retyped together.
        string story = _txtFore.text;
        
        _txtBack.text = "";
        _txtCent.text = "";
        _txtFore.text = "";

        yield return new WaitForSeconds(2f);
        
        // For each letter the type sound plays first, then there is a 0.1 s wait, then the letter
        // is appended to all three layers so they stay identical.
        foreach (var letter in story.ToCharArray())
        {
            _audioSource.PlayOneShot(_typeClip);

            yield return new WaitForSeconds(0.1f);

            _txtBack.text += letter.ToString();
            _txtCent.text += letter.ToString();
            _txtFore.text += letter.ToString();
        }
        
        yield return new WaitForSeconds(3f);
        
        var initials = "";
        var lines = story.Split("\n");

        foreach (var line in lines)
        {
            // Keeps only the first character of every line, so "Ab\nCd" becomes "A\nC\n"; an
            // empty line stays empty.
            initials += line.Substring(0, Mathf.Min(1, line.Length)) + "\n";
        }

        _txtBack.text = initials;
        _txtCent.text = initials;
        _txtFore.text = initials;

        _imgDog.SetActive(true);

        yield return new WaitForSeconds(2f);

        _input.actions["Any"].performed += Continue;
        _canvasAnimator.SetTrigger("Start");
    }

    private void Continue(InputAction.CallbackContext context)
    {
        // Unsubscribing before the load means a second press cannot start another load.
        _input.actions["Any"].performed -= Continue;

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
