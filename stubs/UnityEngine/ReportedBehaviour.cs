// Stand-in for Unity, written for these scripts. A behaviour that reports when it is turned on or off after it awoke.
using System;

namespace UnityEngine
{
    public abstract class ReportedBehaviour : Behaviour
    {
        [NonSerialized] private bool _wasOff;

        internal abstract string EnabledEvent(bool on);

        private void Awake()
        {
            _wasOff = !enabled;
        }

        private void OnEnable()
        {
            if (_wasOff)
            {
                _wasOff = false;
                Engine.Event(EnabledEvent(true));
            }
        }

        private void OnDisable()
        {
            if (!enabled)
            {
                _wasOff = true;
                Engine.Event(EnabledEvent(false));
            }
        }
    }
}
