// Stand-in for Unity, written for these scripts.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}
