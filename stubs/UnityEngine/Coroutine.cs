// Stand-in for the Unity engine, written for this project: Coroutine and WaitForSeconds.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>A running coroutine; the host resumes it once a frame (see Host.Step).</summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal readonly int startFrame;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        double until;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            startFrame = Time.frameCount;
            stack.Push(routine);
        }

        internal bool Ready => !done && Time.timeD >= until && (waitFor == null || waitFor.done);

        /// <summary>Runs the coroutine to its next yield; a nested IEnumerator runs inside it at once.</summary>
        internal void Advance()
        {
            waitFor = null;
            while (stack.Count > 0 && !done)
            {
                IEnumerator e = stack.Peek();
                bool more;
                try
                {
                    more = e.MoveNext();
                }
                catch (Exception ex)
                {
                    Host.LogException(ex);
                    break;
                }
                if (done)
                {
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object y = e.Current;
                if (y is IEnumerator inner)
                {
                    stack.Push(inner);
                    continue;
                }
                if (y is WaitForSeconds w)
                {
                    until = Time.timeD + w.seconds;
                }
                waitFor = y as Coroutine;
                return;
            }
            done = true;
        }
    }
}
