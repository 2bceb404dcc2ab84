// Stand-in for Unity, written for these scripts. A named action of an InputActionAsset; the host presses it by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        internal static readonly Dictionary<string, float> Pressed = new Dictionary<string, float>();
        private readonly InputActionAsset _asset;

        internal InputAction(string name, InputActionAsset asset)
        {
            this.name = name;
            _asset = asset;
        }

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public string name { get; }

        public TValue ReadValue<TValue>() where TValue : struct
        {
            return _asset.enabled && Pressed.TryGetValue(name, out var value) ? (TValue)(object)value : default;
        }

        internal void Press(bool start)
        {
            if (start)
            {
                Fire(started);
            }
            Fire(performed);
        }

        internal void Cancel()
        {
            Fire(canceled);
        }

        private static void Fire(Action<CallbackContext> callbacks)
        {
            foreach (Action<CallbackContext> callback in callbacks?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                // Each callback gets an empty context, unlike Unity's, which carries the action,
                // its phase and its value.
                Engine.Guard(() => callback(new CallbackContext()));
            }
        }

        public struct CallbackContext
        {
        }
    }
}
