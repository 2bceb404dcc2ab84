/*
 * Each frame, sets the LineRenderer point at index positionCount/2 (index 2 of 5 points) to (0,
 * _position, 0), so changing the serialized value moves that point live.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class BowPositionUpdater : MonoBehaviour
{
    [SerializeField] private float _position;

    private LineRenderer _lineRenderer;

    private void Awake()
    {
        _lineRenderer = GetComponent<LineRenderer>();
    }

    private void Update()
    {
        Vector3 position = new (0, _position, 0);
        _lineRenderer.SetPosition(_lineRenderer.positionCount/2, position);
    }
}
