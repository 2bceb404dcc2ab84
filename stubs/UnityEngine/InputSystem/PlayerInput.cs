// Stand-in for Unity, written for these scripts. Enables its actions while it is enabled.
namespace UnityEngine.InputSystem
{
    public class PlayerInput : MonoBehaviour
    {
        public InputActionAsset actions;

        private void OnEnable()
        {
            if (actions != null)
            {
                actions.Enable();
            }
        }

        private void OnDisable()
        {
            if (actions != null)
            {
                actions.Disable();
            }
        }
    }
}
