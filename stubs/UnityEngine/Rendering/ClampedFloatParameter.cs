// Stand-in for Unity, written for these scripts.
namespace UnityEngine.Rendering
{
    public class ClampedFloatParameter
    {
        public float min;
        public float max;
        public bool overrideState;
        private float _value;

        public ClampedFloatParameter(float value, float min, float max)
        {
            this.min = min;
            this.max = max;
            this.value = value;
        }

        public float value
        {
            get => _value;
            set => _value = Mathf.Clamp(value, min, max);
        }

        public void Override(float x)
        {
            overrideState = true;
            value = x;
        }
    }
}
