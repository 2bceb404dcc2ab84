/*
 * Animates a box made of a background, four borders and four corners between fixed layouts, one
 * per State. A layout is a Vector4 holding the top, left, bottom and right edges. Move sets the
 * target, and Update blends from the stored start over one second along animCurve, repositioning
 * every piece each frame. ExecuteAlways and OnValidate make the editor show the serialized state's
 * layout. Colliders are active only in FIGHT.
 */
using System.Linq;
using UnityEngine;


[ExecuteAlways]
public class GameBox : MonoBehaviour
{
    public enum State
    {
        CLOSED = 0,
        ATTACK,
        RUNE,
        FIGHT
    }

    [SerializeField]
    private State state;

    [SerializeField]
    private GameObject background;

    [SerializeField]
    private GameObject borders;

    [SerializeField]
    private GameObject corners;

    [SerializeField]
    private GameObject colliders;

    [SerializeField]
    private AnimationCurve animCurve;

    private Animator _animator;

    /// <summary>
    /// Children of borders in hierarchy order; UpdatePosition expects four of them, as top, left,
    /// bottom, right.
    /// </summary>
    private Transform[] borderTransforms;

    /// <summary>
    /// Children of corners in hierarchy order, expected as top-right, top-left, bottom-left,
    /// bottom-right.
    /// </summary>
    private Transform[] cornerTransforms;

    private const float wClosed = 12;
    private const float hClosed = 2;
    private const float yClosed = -4;

    private Vector4 startPos, endPos;

    private bool isMoving;
    private float animStart;
    private const float animDuration = 1;


    private void Awake()
    {
        borderTransforms = borders.transform.OfType<Transform>().ToArray();
        cornerTransforms = corners.transform.OfType<Transform>().ToArray();

        colliders.SetActive(false);

        // Equals the CLOSED layout: width 12 centred gives left -6 and right 6, bottom is -4, and
        // top is -4 + 2 = -2.
        startPos = new Vector4(-2, -6, -4, 6);
        UpdatePosition(startPos);
        isMoving = false;

        _animator = GetComponent<Animator>();
    }


    private void Update()
    {
        if (isMoving)
        {
            float t = Mathf.Clamp01((Time.time - animStart) / animDuration);
            Vector4 pos = animCurve.Evaluate(t) * (endPos - startPos) + startPos;

            UpdatePosition(pos);

            if (t >= 1)
            {
                isMoving = false;
                // The reached target becomes the base for the next Move. Move never changes
                // startPos, so a Move issued mid-animation blends from this stored start, not from
                // the current shape.
                startPos = endPos;
            }
        }
    }


    public void Move(State state)
    {
        this.state = state;

        isMoving = true;
        animStart = Time.time;
        endPos = GetStatePos();

        colliders.SetActive(state == State.FIGHT);
    }

    public void Leave() => _animator.SetTrigger("Leave");
    public void Enter() => _animator.SetTrigger("Enter");


    private void OnValidate()
    {
        borderTransforms = borders.transform.OfType<Transform>().ToArray();
        cornerTransforms = corners.transform.OfType<Transform>().ToArray();

        var pos = GetStatePos();
        UpdatePosition(pos);
    }


    private Vector4 GetStatePos()
    {
        float width = state switch
        {
            State.CLOSED => wClosed,
            State.ATTACK => 6,
            State.RUNE => 9,
            State.FIGHT => 10,
            _ => 0
        };

        float height = state switch
        {
            State.CLOSED => hClosed,
            State.ATTACK => 5,
            State.RUNE => 3,
            State.FIGHT => 6,
            _ => 0
        };

        // ATTACK falls to the default and gets no shift, like CLOSED and RUNE; only FIGHT sits 0.5
        // higher.
        float yShift = state switch
        {
            State.CLOSED => 0,
            State.RUNE => 0,
            State.FIGHT => 0.5f,
            _ => 0
        };

        // Bottom is yClosed plus the shift, and top adds the height; for example, FIGHT gives
        // (2.5, -5, -3.5, 5).
        return new Vector4(yClosed + yShift + height, -width / 2, yClosed + yShift, width / 2);
    }


    private void UpdatePosition(Vector4 pos)
    {
        // Centred halfway between bottom and top and scaled to the box size, so a unit-size sprite
        // fills the box exactly.
        background.transform.localPosition = new Vector2(0, (pos.x - pos.z) / 2 + pos.z);
        background.transform.localScale = new Vector2(pos.w - pos.y, pos.x - pos.z);

        borderTransforms[0].localPosition = new Vector2(0, pos.x);
        borderTransforms[1].localPosition = new Vector2(pos.y, (pos.x - pos.z) / 2 + pos.z);
        borderTransforms[2].localPosition = new Vector2(0, pos.z);
        borderTransforms[3].localPosition = new Vector2(pos.w, (pos.x - pos.z) / 2 + pos.z);

        borderTransforms[0].localScale = new Vector2(pos.w - pos.y, 1);
        // The left and right pieces also scale along local x, by the box height.
        borderTransforms[1].localScale = new Vector2(pos.x - pos.z, 1);
        borderTransforms[2].localScale = new Vector2(pos.w - pos.y, 1);
        borderTransforms[3].localScale = new Vector2(pos.x - pos.z, 1);

        cornerTransforms[0].localPosition = new Vector2(pos.w, pos.x);
        cornerTransforms[1].localPosition = new Vector2(pos.y, pos.x);
        cornerTransforms[2].localPosition = new Vector2(pos.y, pos.z);
        cornerTransforms[3].localPosition = new Vector2(pos.w, pos.z);
    }
}
