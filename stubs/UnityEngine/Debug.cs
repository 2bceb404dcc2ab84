// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }
}
