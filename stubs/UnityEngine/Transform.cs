// Stand-in for Unity, written for these scripts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal readonly List<Transform> Children = new List<Transform>();
        [NonSerialized] private Transform _parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// World position just adds parent positions, ignoring rotation and scale, unlike Unity.
        /// </summary>
        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent is null ? value : value - _parent.position;
        }

        public Transform parent
        {
            get => _parent;
            set => SetParent(value);
        }

        public int childCount => Children.Count;

        internal Transform Root => _parent is null ? this : _parent.Root;

        public Transform GetChild(int index) => Children[index];

        public void SetParent(Transform parent) => SetParent(parent, true);

        internal void SetParent(Transform parent, bool worldPositionStays)
        {
            var world = position;
            var was = gameObject.activeInHierarchy;
            Attach(parent);
            if (worldPositionStays)
            {
                position = world;
            }
            var now = gameObject.activeInHierarchy;
            if (was && !now)
            {
                Engine.Deactivate(gameObject);
            }
            else if (now && !was)
            {
                Engine.Activate(gameObject);
            }
        }

        internal void Attach(Transform parent)
        {
            _parent?.Children.Remove(this);
            _parent = parent;
            parent?.Children.Add(this);
        }

        public void Translate(Vector3 translation) => position += translation;

        /// <summary>
        /// Enumerates a copy of the children taken at the call, so reparenting during a loop
        /// doesn't disturb it, unlike Unity.
        /// </summary>
        public IEnumerator GetEnumerator() => Children.ToArray().GetEnumerator();
    }
}
