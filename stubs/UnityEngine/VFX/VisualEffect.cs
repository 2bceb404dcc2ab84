// Stand-in for Unity, written for these scripts. Records its values and reports when it is enabled or disabled.
using System;
using System.Collections.Generic;

namespace UnityEngine.VFX
{
    public class VisualEffect : ReportedBehaviour
    {
        [NonSerialized] private Dictionary<string, float> _floats;

        public void SetFloat(string name, float f)
        {
            (_floats ??= new Dictionary<string, float>())[name] = f;
        }

        internal override string EnabledEvent(bool on) => "vfx " + gameObject.name + (on ? ": on" : ": off");
    }
}
