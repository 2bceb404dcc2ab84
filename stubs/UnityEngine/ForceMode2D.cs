// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }
}
