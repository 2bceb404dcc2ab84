// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public struct Rect
    {
        public float height;

        public Rect(float height)
        {
            this.height = height;
        }
    }
}
