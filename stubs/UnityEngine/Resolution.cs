// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width;
        public int height;
    }
}
