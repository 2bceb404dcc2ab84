// Stand-in for Unity, written for these scripts. Records triggers, states and enabled changes and reports them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : ReportedBehaviour
    {
        [NonSerialized] private string _state;
        [NonSerialized] private Dictionary<string, float> _floats;

        public void SetTrigger(string name)
        {
            Engine.Event("animator " + gameObject.name + ": trigger " + name);
        }

        public void SetFloat(string name, float value)
        {
            (_floats ??= new Dictionary<string, float>())[name] = value;
        }

        public void Play(string stateName)
        {
            if (stateName != _state)
            {
                _state = stateName;
                Engine.Event("animator " + gameObject.name + ": state " + stateName);
            }
        }

        internal override string EnabledEvent(bool on) => "animator " + gameObject.name + ": enabled " + on;
    }
}
