using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;


/// Controller for the intro sequence. 
/// Plays the dog animation, enables player movement, and closes off the sleeping area after the player progresses.
public class IntroManager : MonoBehaviour
{
    [SerializeField]
    private GameObject _animDog, _player, _tutorial;

    [SerializeField]
    private IntroCamera _camera;

    [Space]
    [SerializeField]
    private TransitionController _transition;

    [SerializeField]
    private float _transitionPosX;


    void Start()
    {
        StartCoroutine(PlayIntro());
    }


    private IEnumerator PlayIntro()
    {
        /* disable player during sleeping animation */

        _tutorial.SetActive(false);

        _player.GetComponent<SpriteRenderer>().enabled = false;
        _player.GetComponent<PlayerInput>().enabled = false;

        yield return new WaitForSeconds(13);

        /* enable player after */

        _animDog.SetActive(false);

        _player.GetComponent<SpriteRenderer>().enabled = true;
        _player.GetComponent<PlayerInput>().enabled = true;

        yield return new WaitForSeconds(1);

        _tutorial.SetActive(true);

        yield return new WaitForSeconds(1);

        _camera.enabled = true;
    }

    void Update()
    {
        /* check for player progression */
        if (_player.transform.position.x >= _transitionPosX)
        {
            float pos = _player.transform.position.x + 3.25f;

            _transition.PlayTransition(pos);
            _camera.OverrideTargetPos(pos);

            _player.GetComponent<PlayerInput>().enabled = false;
            enabled = false;
        }
    }
}
