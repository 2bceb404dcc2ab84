// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        internal abstract (Vector2 Min, Vector2 Max) Bounds();
    }
}
