// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        /// <summary>
        /// Height is just sizeDelta.y, ignoring anchors.
        /// </summary>
        public Rect rect => new Rect(sizeDelta.y);
    }
}
