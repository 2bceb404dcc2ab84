// Stand-in for Unity, written for these scripts. A text component (concrete here).
namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text = "";
        public UnityEngine.Color color = UnityEngine.Color.white;

        public string GetParsedText() => System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", "");
    }
}
