// Stand-in for Unity, written for these scripts. Records its values and reports when it is enabled or disabled.
using System;
using System.Collections.Generic;

namespace UnityEngine.VFX
{
    public class VisualEffect : Behaviour
    {
        [NonSerialized] private bool _wasOff;
        [NonSerialized] private Dictionary<string, float> _floats;

        public void SetFloat(string name, float f)
        {
            (_floats ??= new Dictionary<string, float>())[name] = f;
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
                Engine.Event("vfx " + gameObject.name + ": on");
            }
        }

        private void OnDisable()
        {
            if (!enabled)
            {
                _wasOff = true;
                Engine.Event("vfx " + gameObject.name + ": off");
            }
        }
    }
}
