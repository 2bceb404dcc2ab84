// Stand-in for Unity, written for these scripts.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();

        internal override bool Submit()
        {
            onClick.Invoke();
            return true;
        }
    }
}
