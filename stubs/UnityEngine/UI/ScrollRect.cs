// Stand-in for Unity, written for these scripts. Vertical scrolling: content hangs from the viewport's top.
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public RectTransform viewport;
        private Vector2 _normalizedPosition = new Vector2(0, 1);

        public Vector2 normalizedPosition
        {
            get => _normalizedPosition;
            set
            {
                _normalizedPosition = value;
                if (content != null && viewport != null)
                {
                    var hidden = Mathf.Max(0, content.rect.height - viewport.rect.height);
                    content.anchoredPosition = new Vector2(content.anchoredPosition.x, (1 - value.y) * hidden);
                }
            }
        }
    }
}
