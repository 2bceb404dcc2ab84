// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Keyframe, has no weight fields.
    /// </summary>
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value, float inTangent = 0, float outTangent = 0)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }
}
