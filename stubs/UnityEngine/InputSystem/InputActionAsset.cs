// Stand-in for Unity, written for these scripts. Named actions; enabled by its PlayerInput or by hand.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputActionAsset : ScriptableObject
    {
        internal static readonly List<InputActionAsset> Created = new List<InputActionAsset>();
        [NonSerialized] private readonly List<InputAction> _actions = new List<InputAction>();

        public bool enabled { get; private set; }

        public InputAction this[string actionNameOrId] =>
            Find(actionNameOrId) ?? throw new KeyNotFoundException("no action " + actionNameOrId + " in " + name);

        public static InputActionAsset Create(params string[] actionNames)
        {
            var asset = CreateInstance<InputActionAsset>();
            foreach (var actionName in actionNames)
            {
                asset._actions.Add(new InputAction(actionName, asset));
            }
            Created.Add(asset);
            return asset;
        }

        /// <summary>
        /// Enable only sets the flag in this stub, while Unity's InputActionAsset.Enable enables
        /// every action in each of its maps.
        /// </summary>
        public void Enable()
        {
            enabled = true;
        }

        public void Disable()
        {
            if (!enabled)
            {
                return;
            }
            enabled = false;
            foreach (var action in _actions)
            {
                if (InputAction.Pressed.ContainsKey(action.name))
                {
                    action.Cancel();
                }
            }
        }

        internal InputAction Find(string actionName)
        {
            return _actions.Find(a => a.name == actionName);
        }
    }
}
