// Stand-in for Unity, written for these scripts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> All = new List<Coroutine>();

        private readonly MonoBehaviour _owner;
        private readonly IEnumerator _routine;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _wait;
        private long _since;
        private double _until;
        private bool _done;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _routine = routine;
            _stack.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null || !owner.gameObject.activeInHierarchy)
            {
                return null;
            }
            var coroutine = new Coroutine(owner, routine);
            All.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine) =>
            All.ForEach(c => c._done |= ReferenceEquals(c._owner, owner) && c._routine == routine);

        internal static void StopAll(Object owner) =>
            All.ForEach(c => c._done |= ReferenceEquals(c._owner, owner) || ReferenceEquals(c._owner.gameObject, owner));

        // Resumes the routines whose wait is over, after a fixed step or in the frame's coroutine phase.
        internal static void Resume(bool fixedStep)
        {
            foreach (var coroutine in All.ToArray())
            {
                var ready = coroutine._wait switch
                {
                    WaitForFixedUpdate => fixedStep && Engine.FixedSteps > coroutine._since,
                    _ when fixedStep => false,
                    Coroutine other => other._done,
                    _ => Engine.Frames > coroutine._since && Time.Now + 1e-6 >= coroutine._until
                };
                if (ready && !coroutine._done)
                {
                    coroutine.Step();
                }
            }
            All.RemoveAll(c => c._done);
        }

        // Runs up to the next yield; a yielded IEnumerator runs nested, and the caller goes on when it ends.
        private void Step()
        {
            while (!_done)
            {
                if (!_owner.gameObject.activeInHierarchy)
                {
                    _done = true;
                    return;
                }
                var top = _stack.Peek();
                try
                {
                    if (!top.MoveNext())
                    {
                        _stack.Pop();
                        _done |= _stack.Count == 0;
                        continue;
                    }
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                    _done = true;
                    return;
                }
                if (top.Current is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                _wait = top.Current;
                _since = _wait is WaitForFixedUpdate ? Engine.FixedSteps : Engine.Frames;
                _until = Time.Now + (_wait is WaitForSeconds wait ? wait.Seconds : 0);
                return;
            }
        }
    }
}
