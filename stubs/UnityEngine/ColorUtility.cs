// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color color) => $"{Byte(color.r):X2}{Byte(color.g):X2}{Byte(color.b):X2}";

        private static int Byte(float channel) => Mathf.RoundToInt(Mathf.Clamp01(channel) * 255);
    }
}
