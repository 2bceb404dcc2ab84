using UnityEngine;

public class VictoryCanvas : MonoBehaviour
{
}
