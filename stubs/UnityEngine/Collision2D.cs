// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public class Collision2D
    {
        internal Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }
}
