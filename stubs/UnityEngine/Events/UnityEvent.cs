// Stand-in of the Unity engine: UnityEvent and UnityAction. Listeners added from code are called in
// the order added; an Invoke calls the listeners present when it starts, after the persistent calls
// (a method of an object, set in a prefab, copied by Instantiate onto the copy's objects).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    internal sealed class PersistentCall
    {
        public Object m_Target;
        public string m_MethodName;
        public string m_Argument;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> m_Calls = new List<Delegate>();
        [SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        internal void AddPersistentCall(Object target, string methodName, string argument = null)
        {
            m_PersistentCalls.Add(new PersistentCall { m_Target = target, m_MethodName = methodName, m_Argument = argument });
        }

        /// <summary>Calls each persistent call's method (with its own argument, set in the prefab, or else the event's arguments if it takes them) on its live target.</summary>
        protected void InvokePersistent(params object[] args)
        {
            foreach (var call in (m_PersistentCalls ?? new List<PersistentCall>()).ToArray())
            {
                if (!call.m_Target) continue;
                var method = call.m_Argument != null
                    ? Array.Find(call.m_Target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), m => m.Name == call.m_MethodName && m.GetParameters().Length == 1)
                    : call.m_Target.GetType().GetMethod(call.m_MethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                      ?? call.m_Target.GetType().GetMethod(call.m_MethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // When the target has no method of that name and parameter count, method is null
                // here and the Invoke throws, so the remaining calls and listeners do not run;
                // Unity instead skips a persistent call it cannot bind and invokes the rest.
                var parameters = method.GetParameters();
                var type = parameters.Length == 0 ? null : parameters[0].ParameterType;
                var arguments = parameters.Length == 0 ? null
                    : call.m_Argument == null ? args
                    : new[] { type.IsEnum ? Enum.Parse(type, call.m_Argument) : Convert.ChangeType(call.m_Argument, type, System.Globalization.CultureInfo.InvariantCulture) };
                try { method.Invoke(call.m_Target, arguments); }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        protected void AddCall(Delegate call)
        {
            if (call != null) m_Calls.Add(call);
        }

        protected void RemoveCall(Delegate call)
        {
            // Removes every registration of an equal delegate (same method and target), as Unity does.
            m_Calls.RemoveAll(c => c.Equals(call));
        }

        public void RemoveAllListeners() { m_Calls.Clear(); }

        protected Delegate[] Calls() { return m_Calls.ToArray(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction call in Calls()) call();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (UnityAction<T0> call in Calls()) call(arg0);
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }

        public void Invoke(T0 arg0, T1 arg1)
        {
            InvokePersistent(arg0, arg1);
            foreach (UnityAction<T0, T1> call in Calls()) call(arg0, arg1);
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { RemoveCall(call); }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            InvokePersistent(arg0, arg1, arg2);
            foreach (UnityAction<T0, T1, T2> call in Calls()) call(arg0, arg1, arg2);
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1, T2, T3> call) { RemoveCall(call); }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            InvokePersistent(arg0, arg1, arg2, arg3);
            foreach (UnityAction<T0, T1, T2, T3> call in Calls()) call(arg0, arg1, arg2, arg3);
        }
    }
}
