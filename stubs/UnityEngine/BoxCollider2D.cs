// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        // Axis-aligned at the object's world position; rotation and scale are ignored.
        internal override (Vector2 Min, Vector2 Max) Bounds()
        {
            var center = (Vector2)transform.position + offset;
            return (center - size / 2, center + size / 2);
        }
    }
}
