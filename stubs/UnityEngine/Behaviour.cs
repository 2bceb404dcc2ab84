// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool Enabled = true;
        internal bool EnableCalled;
        internal bool Started;

        public bool enabled
        {
            get => Enabled;
            set
            {
                if (Enabled != value)
                {
                    Enabled = value;
                    Engine.EnabledChanged(this);
                }
            }
        }

        public bool isActiveAndEnabled => EnableCalled;
    }
}
