// Stand-in for the Unity engine, written for this project: UnityEngine.MonoBehaviour (messages, coroutines, Invoke).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
        internal bool awoken, started, enableState;

        // Methods of that name with no or one parameter, public or not, from the script's class down to MonoBehaviour.
        static MethodInfo[] Methods(Type type, string name)
        {
            MethodInfo[] found;
            if (!methodCache.TryGetValue((type, name), out found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMember(name, MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.GetParameters().Length <= 1)
                        {
                            list.Add(m);
                        }
                    }
                }
                methodCache[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        /// <summary>Calls a message by name as Unity does (an exception is logged, not thrown); false when there is no such method.</summary>
        internal bool Call(string method, bool hasArg = false, object arg = null)
        {
            MethodInfo pick = null;
            foreach (MethodInfo m in Methods(GetType(), method))
            {
                if (pick == null || (m.GetParameters().Length == (hasArg ? 1 : 0) && pick.GetParameters().Length != (hasArg ? 1 : 0)))
                {
                    pick = m;
                }
            }
            if (pick == null)
            {
                return false;
            }
            ParameterInfo[] ps = pick.GetParameters();
            try
            {
                object v = arg;
                if (ps.Length == 1 && v == null && ps[0].ParameterType.IsValueType)
                {
                    v = Activator.CreateInstance(ps[0].ParameterType);
                }
                else if (ps.Length == 1 && v is IConvertible && ps[0].ParameterType.IsPrimitive)
                {
                    v = Convert.ChangeType(v, ps[0].ParameterType);
                }
                pick.Invoke(this, ps.Length == 0 ? null : new[] { v });
            }
            catch (Exception e)
            {
                Host.LogException(e is TargetInvocationException ? e.InnerException : e);
            }
            return true;
        }

        internal void SetEnableState(bool on)
        {
            if (on != enableState)
            {
                enableState = on;
                Call(on ? "OnEnable" : "OnDisable");
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine) => StartRoutine(routine, null);

        /// <summary>Starts the IEnumerator method of that name (public or not); only these can be stopped by name.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            foreach (MethodInfo m in Methods(GetType(), methodName))
            {
                if (m.GetParameters().Length == 0 && typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
                {
                    return StartRoutine((IEnumerator)m.Invoke(this, null), methodName);
                }
            }
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }

        Coroutine StartRoutine(IEnumerator routine, string methodName)
        {
            if (!Alive(this) || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine, methodName);
            Host.routines.Add(c);
            c.Advance();
            return c;
        }

        /// <summary>Stops this script's coroutines that were started by that name (not those started by IEnumerator).</summary>
        public void StopCoroutine(string methodName) => Host.StopRoutines(this, methodName, false);

        /// <summary>Calls the method after 'time' seconds of game time (Host.Step fires it).</summary>
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.timeD + time));

        public void CancelInvoke() => Host.invokes.RemoveAll(t => ReferenceEquals(t.owner, this));
    }
}
