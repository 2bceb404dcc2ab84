// Stand-in for Unity, written for these scripts. Records triggers, states and enabled changes and reports them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [NonSerialized] private string _state;
        [NonSerialized] private bool _wasOff;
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

        private void Awake()
        {
            _wasOff = !enabled;
        }

        private void OnEnable()
        {
            if (_wasOff)
            {
                _wasOff = false;
                Engine.Event("animator " + gameObject.name + ": enabled True");
            }
        }

        private void OnDisable()
        {
            if (!enabled)
            {
                _wasOff = true;
                Engine.Event("animator " + gameObject.name + ": enabled False");
            }
        }
    }
}
