// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }
}
