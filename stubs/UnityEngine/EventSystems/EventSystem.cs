// Stand-in for Unity, written for these scripts. Keeps the UI selection.
using System;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        [NonSerialized] private GameObject _selected;
        [NonSerialized] private bool _selecting;

        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject => _selected;

        public bool alreadySelecting => _selecting;

        public void SetSelectedGameObject(GameObject selected)
        {
            // Unlike Unity, the previous selection gets no OnDeselect, and a nested call returns
            // silently where Unity logs an error.
            if (_selecting || selected == _selected)
            {
                return;
            }
            _selecting = true;
            try
            {
                _selected = selected;
                if (selected != null && selected.activeInHierarchy)
                {
                    foreach (var component in selected.GetComponents<Component>())
                    {
                        if (component is ISelectHandler handler && (!(component is Behaviour b) || b.isActiveAndEnabled))
                        {
                            Engine.Guard(() => handler.OnSelect(new BaseEventData()));
                        }
                    }
                }
            }
            finally
            {
                _selecting = false;
            }
        }

        private void OnEnable()
        {
            current = this;
        }

        private void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }
    }
}
