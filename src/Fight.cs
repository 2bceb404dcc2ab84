/*
 * Inspector-set data for one fight prefab: where the player spawns, how many seconds the fight
 * lasts, and its warning text.
 */
using UnityEngine;


public class Fight : MonoBehaviour
{
    [SerializeField]
    private Transform _spawnPos;

    public Transform SpawnPos => _spawnPos;

    [SerializeField]
    private float _duration;

    public float Duration => _duration;

    [SerializeField]
    [Multiline]
    private string _warningText;

    public string WarningText => _warningText;
}
