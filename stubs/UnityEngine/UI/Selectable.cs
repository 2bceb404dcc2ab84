// Stand-in for Unity, written for these scripts.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public Navigation navigation;

        public void Select()
        {
            var system = EventSystem.current;
            if (system != null && !system.alreadySelecting)
            {
                system.SetSelectedGameObject(gameObject);
            }
        }

        internal virtual bool Submit()
        {
            return false;
        }
    }
}
