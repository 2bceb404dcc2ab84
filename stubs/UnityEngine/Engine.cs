// Stand-in for Unity, written for these scripts. Host API part 1, and the life cycle of objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static long Frames;
        internal static long FixedSteps;
        internal static int ActiveScene = -1;

        /// <summary>
        /// Only these messages are ever looked up and sent, so unlike Unity a script's LateUpdate,
        /// OnTriggerEnter2D, OnTriggerExit2D or OnCollisionStay2D is never called here.
        /// </summary>
        private static readonly string[] _messageNames =
        {
            "Awake", "OnEnable", "Start", "Update", "FixedUpdate", "OnDisable", "OnDestroy", "OnTriggerStay2D",
            "OnCollisionEnter2D", "OnCollisionExit2D"
        };
        private static readonly Dictionary<Type, MethodInfo[]> _methods = new Dictionary<Type, MethodInfo[]>();
        private static readonly List<(string Name, Action Build)> _scenes = new List<(string, Action)>();
        private static readonly List<Behaviour> _pendingStarts = new List<Behaviour>();
        private static readonly List<Object> _pendingDestroys = new List<Object>();
        private static bool _building;
        private static int _pendingLoad = -1;
        private static double _fixedClock;

        public static Action<string> Output { get; set; }
        public static bool QuitRequested { get; internal set; }

        public static void Event(string text) => Output?.Invoke(text);

        static partial void ResetParts();

        public static void Reset()
        {
            foreach (var go in Objects)
            {
                go.Destroyed = true;
                go.Components.ForEach(c => c.Destroyed = true);
            }
            Objects.Clear();
            Coroutine.All.Clear();
            _scenes.Clear();
            _pendingStarts.Clear();
            _pendingDestroys.Clear();
            _building = QuitRequested = false;
            _pendingLoad = ActiveScene = -1;
            Frames = FixedSteps = 0;
            _fixedClock = 0;
            Time.Reset();
            Physics2D.Reset();
            Random.InitState(0);
            ResetParts();
        }

        public static void RegisterScene(string name, Action build) => _scenes.Add((name, build));

        public static void Start(int index)
        {
            RequestLoad(index);
            Load();
        }

        public static void Run(float seconds)
        {
            for (var i = Mathf.RoundToInt(seconds * 60); i > 0 && !QuitRequested; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Frames++;
            Time.FrameDelta = Time.FrameLength * Time.timeScale;
            Time.Now += Time.FrameDelta;
            Time.UnscaledNow += Time.FrameLength;
            while (_pendingStarts.Count > 0)
            {
                var batch = _pendingStarts.ToArray();
                _pendingStarts.Clear();
                foreach (var behaviour in batch)
                {
                    if (!behaviour.Started && behaviour.EnableCalled)
                    {
                        behaviour.Started = true;
                        Send(behaviour, "Start");
                    }
                }
            }
            // Unlike Unity, no maximum delta time caps this catch-up, so one long frame runs as
            // many fixed steps as fit into it; the 1e-6 slack lets a frame of exactly one fixed
            // step still count as one.
            for (_fixedClock += Time.FrameDelta; _fixedClock >= Time.fixedDeltaTime - 1e-6; _fixedClock -= Time.fixedDeltaTime)
            {
                FixedSteps++;
                Time.InFixedStep = true;
                Broadcast("FixedUpdate");
                Physics2D.Step();
                Coroutine.Resume(true);
                Time.InFixedStep = false;
            }
            Broadcast("Update");
            Coroutine.Resume(false);
            ProcessDestroys();
            if (_pendingLoad >= 0)
            {
                Load();
            }
        }

        internal static string SceneName(int index) => index >= 0 && index < _scenes.Count ? _scenes[index].Name : "";

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= _scenes.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index), $"no scene {index}");
            }
            _pendingLoad = index;
        }

        // Unloads all but DontDestroyOnLoad objects, builds the scene, then wakes what is active.
        private static void Load()
        {
            var index = _pendingLoad;
            _pendingLoad = -1;
            Objects.FindAll(go => go.transform.parent is null && !go.KeepOnLoad).ForEach(DestroyNow);
            ProcessDestroys();
            ActiveScene = index;
            _building = true;
            try
            {
                _scenes[index].Build();
            }
            catch (Exception e)
            {
                Report(e);
            }
            _building = false;
            foreach (var go in Objects.ToArray())
            {
                Array.ForEach(go.Components.ToArray(), Wake);
            }
            Event($"scene loaded: {_scenes[index].Name} ({index})");
        }

        private static void Broadcast(string message)
        {
            foreach (var go in Objects.ToArray())
            {
                for (var i = 0; i < go.Components.Count && go.activeInHierarchy; i++)
                {
                    if (go.Components[i] is Behaviour { EnableCalled: true, Started: true } behaviour)
                    {
                        Send(behaviour, message);
                    }
                }
            }
        }

        // Awake (once), then OnEnable, for a component whose object is active in the hierarchy.
        internal static void Wake(Component component)
        {
            if (_building || component.Destroyed || !component.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!component.Awoken)
            {
                component.Awoken = true;
                Send(component, "Awake");
            }
            if (component is Behaviour { Enabled: true, EnableCalled: false, Destroyed: false } behaviour
                && behaviour.gameObject.activeInHierarchy)
            {
                Enable(behaviour, true);
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (var component in go.Components.ToArray())
            {
                Wake(component);
            }
            foreach (var child in go.transform.Children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Deactivate(GameObject go)
        {
            Coroutine.StopAll(go);
            foreach (var component in go.Components.ToArray())
            {
                if (component is Behaviour { EnableCalled: true } behaviour)
                {
                    Enable(behaviour, false);
                }
            }
            foreach (var child in go.transform.Children.ToArray())
            {
                if (child.gameObject.ActiveSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (behaviour.Awoken && !behaviour.Destroyed && behaviour.gameObject.activeInHierarchy
                && behaviour.Enabled != behaviour.EnableCalled)
            {
                Enable(behaviour, behaviour.Enabled);
            }
        }

        private static void Enable(Behaviour behaviour, bool on)
        {
            behaviour.EnableCalled = on;
            if (on && !behaviour.Started)
            {
                _pendingStarts.Add(behaviour);
            }
            Send(behaviour, on ? "OnEnable" : "OnDisable");
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj && !_pendingDestroys.Contains(obj))
            {
                _pendingDestroys.Add(obj);
            }
        }

        private static void ProcessDestroys()
        {
            while (_pendingDestroys.Count > 0)
            {
                var batch = _pendingDestroys.ToArray();
                _pendingDestroys.Clear();
                foreach (var obj in batch)
                {
                    if (obj is GameObject go)
                    {
                        DestroyNow(go);
                        continue;
                    }
                    // A Transform is skipped without a word, where Unity refuses to destroy a
                    // Transform component and logs an error.
                    if (obj is Transform || obj.Destroyed)
                    {
                        continue;
                    }
                    if (obj is Component component)
                    {
                        if (component is Behaviour { EnableCalled: true } behaviour)
                        {
                            Enable(behaviour, false);
                        }
                        if (component.Awoken)
                        {
                            Send(component, "OnDestroy");
                        }
                        component.gameObject.Components.Remove(component);
                        Coroutine.StopAll(component);
                    }
                    obj.Destroyed = true;
                }
            }
        }

        // OnDisable, then OnDestroy on every awoken component of the hierarchy; then it is gone.
        private static void DestroyNow(GameObject go)
        {
            if (go.Destroyed)
            {
                return;
            }
            if (go.activeInHierarchy)
            {
                Deactivate(go);
            }
            var tree = new List<GameObject>();
            Gather(go, tree);
            foreach (var component in tree.SelectMany(member => member.Components.ToArray()))
            {
                if (component.Awoken && !component.Destroyed)
                {
                    Send(component, "OnDestroy");
                }
            }
            go.transform.Attach(null);
            foreach (var member in tree)
            {
                Coroutine.StopAll(member);
                member.Components.ForEach(c => c.Destroyed = true);
                member.Destroyed = true;
            }
            Objects.RemoveAll(o => o.Destroyed);
        }

        private static void Gather(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            go.transform.Children.ForEach(child => Gather(child.gameObject, tree));
        }

        // Calls a message found by name (private too, base types included); exceptions are reported.
        internal static void Send(Object target, string message, object argument = null)
        {
            var type = target.GetType();
            if (!_methods.TryGetValue(type, out var methods))
            {
                _methods[type] = methods = Array.ConvertAll(_messageNames, name => Find(type, name));
            }
            var method = methods[Array.IndexOf(_messageNames, message)];
            try
            {
                method?.Invoke(target, argument != null && method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
            }
        }

        private static MethodInfo Find(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != typeof(Object); t = t.BaseType)
            {
                var method = Array.Find(t.GetMethods(flags), m => m.Name == name && m.GetParameters().Length <= (name.EndsWith("2D") ? 1 : 0));
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        internal static void Report(Exception e)
        {
            // Only the exception's type, message and first stack line go out, as one event,
            // whereas Unity logs the full stack trace.
            var where = e.StackTrace?.Split('\n')[0].Trim();
            Event($"exception: {e.GetType().Name}: {e.Message.Replace('\n', ' ')}" + (string.IsNullOrEmpty(where) ? "" : " " + where));
        }
    }
}
