/*
 * Waits _delayTime, triggers the warning animation, waits _warningTime and ends it, then starts
 * the fly animation with its Speed parameter set from _speedMultiplier; this runs once, from
 * Start.
 */
using System.Collections;
using UnityEngine;


public class DragonFlyBy : MonoBehaviour
{
    [SerializeField]
    private float _delayTime = 1, _warningTime = 1;

    [SerializeField]
    private float _speedMultiplier = 1;

    [SerializeField]
    private Animator _warningAnimator, _flyAnimator;


    private void Start()
    {
        StartCoroutine(FireSequence());
    }


    private IEnumerator FireSequence()
    {
        yield return new WaitForSeconds(_delayTime);

        _warningAnimator.SetTrigger("Start");

        yield return new WaitForSeconds(_warningTime);

        _warningAnimator.SetTrigger("End");

        _flyAnimator.SetFloat("Speed", _speedMultiplier);
        _flyAnimator.SetTrigger("Start");
    }
}
