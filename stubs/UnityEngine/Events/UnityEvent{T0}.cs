// Stand-in for Unity, written for these scripts. Listeners added at run time, with one argument.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(Action<T0> call)
        {
            Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Action<T0> call in Calls())
            {
                call(arg0);
            }
        }
    }
}
