/*
 * Plays the closing sequence at a given horizontal position: after timed canvas and dragon
 * animations, it grows the global vignette over 80 physics steps and then loads the next scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;

public class TransitionController : MonoBehaviour
{
    [SerializeField]
    private Animator _canvasAnimator;

    [SerializeField]
    private Animator _dragonAnimator;

    [SerializeField]
    private Volume _globalVolume;
    public void PlayTransition(float atPos)
    {
        transform.position = new Vector2(atPos, 0f);
        
        StartCoroutine(Transition());
    }

    private IEnumerator Transition()
    {
        yield return new WaitForSeconds(1.5f);

        _canvasAnimator.SetTrigger("Start");
        
        yield return new WaitForSeconds(0.75f);

        _dragonAnimator.SetTrigger("Start");

        yield return new WaitForSeconds(1.5f);

        _globalVolume.profile.TryGet(out Vignette vignette);
        
        for (int i = 0; i < 80; i++)
        {
            // The intensity grows by 1.2 each step from 0.01; at i = 25 it is about 0.95.
            var intensity = 0.01f * Mathf.Pow(1.2f, i);
            vignette.intensity.Override(intensity);
            
            // Each step waits one physics step, so the ramp follows the fixed timestep.
            yield return new WaitForFixedUpdate();
        }
        
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
