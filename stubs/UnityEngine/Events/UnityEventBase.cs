// Stand-in for Unity, written for these scripts. Base of the events that UI parts raise.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _calls = new List<Delegate>();

        protected void Add(Delegate call)
        {
            _calls.Add(call);
        }

        protected Delegate[] Calls()
        {
            return _calls.ToArray();
        }
    }
}
