// Stand-in for Unity, written for these scripts. Host API part 2: input, submit, navigation and the parts' reset.
using System;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Engine
    {
        public static void Press(string action, float value = 1)
        {
            var start = !InputAction.Pressed.ContainsKey(action);
            InputAction.Pressed[action] = value;
            foreach (var asset in InputActionAsset.Created.ToArray())
            {
                var found = asset.enabled ? asset.Find(action) : null;
                found?.Press(start);
            }
        }

        public static void Release(string action)
        {
            if (!InputAction.Pressed.Remove(action))
            {
                return;
            }
            foreach (var asset in InputActionAsset.Created.ToArray())
            {
                var found = asset.enabled ? asset.Find(action) : null;
                found?.Cancel();
            }
        }

        public static bool Submit(GameObject go)
        {
            var selectable = go == null ? null : go.GetComponent<Selectable>();
            if (selectable == null || !selectable.isActiveAndEnabled || !selectable.interactable)
            {
                return false;
            }
            var submitted = true;
            Guard(() => submitted = selectable.Submit());
            return submitted;
        }

        public static bool Navigate(string direction)
        {
            var system = EventSystem.current;
            var current = system == null || system.currentSelectedGameObject == null
                ? null
                : system.currentSelectedGameObject.GetComponent<Selectable>();
            if (current == null || !current.isActiveAndEnabled)
            {
                return false;
            }
            var nav = current.navigation;
            var next = direction switch
            {
                "up" => nav.selectOnUp,
                "down" => nav.selectOnDown,
                "left" => nav.selectOnLeft,
                "right" => nav.selectOnRight,
                _ => throw new ArgumentException("no direction " + direction)
            };
            if (next == null || !next.isActiveAndEnabled)
            {
                return false;
            }
            system.SetSelectedGameObject(next.gameObject);
            return true;
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        static partial void ResetParts()
        {
            InputActionAsset.Created.Clear();
            InputAction.Pressed.Clear();
            EventSystem.current = null;
            Screen.Reset();
            PlayerPrefs.Reset();
        }
    }
}
