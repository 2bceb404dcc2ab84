/*
 * Fires the Animator's Hush trigger once, on the first frame the player's x reaches _triggerXPos,
 * then disables itself so the check stops.
 */
using UnityEngine;


[RequireComponent(typeof(Animator))]
public class HushingDragon : MonoBehaviour
{
    [SerializeField]
    private Transform _playerTransform;
    [SerializeField]
    private float _triggerXPos;


    private void Update()
    {
        if (_playerTransform.position.x >= _triggerXPos)
        {
            GetComponent<Animator>().SetTrigger("Hush");
            enabled = false;
        }
    }
}
