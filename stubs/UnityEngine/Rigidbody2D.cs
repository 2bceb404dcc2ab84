// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;
        public bool simulated { get; set; } = true;
        public bool isKinematic { get; set; }

        // Mass 1: a force changes the velocity over one fixed step, an impulse at once.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (!isKinematic)
            {
                velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime;
            }
        }
    }
}
