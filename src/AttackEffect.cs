/*
 * Plays the attack's visual by setting the Animator's "Fire" trigger each time Fire is called.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class AttackEffect : MonoBehaviour
{
    public void Fire()
    {
        GetComponent<Animator>().SetTrigger("Fire");
    }
}
