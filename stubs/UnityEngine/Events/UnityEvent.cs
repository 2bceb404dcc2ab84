// Stand-in for Unity, written for these scripts. Listeners added at run time.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(Action call)
        {
            Add(call);
        }

        public void Invoke()
        {
            foreach (Action call in Calls())
            {
                call();
            }
        }
    }
}
