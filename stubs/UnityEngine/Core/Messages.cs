// Stand-in of the Unity engine: finds a behaviour's messages by name (public or private, on the
// class or its bases) and calls them; an exception thrown by one is logged, as Unity does.
using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class MessageSet
    {
        static readonly ConcurrentDictionary<Type, MessageSet> s_Cache = new ConcurrentDictionary<Type, MessageSet>();
        public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy;

        public static MessageSet For(object target)
        {
            return s_Cache.GetOrAdd(target.GetType(), t => new MessageSet
            {
                Awake = Messages.Find(t, "Awake", 0),
                OnEnable = Messages.Find(t, "OnEnable", 0),
                Start = Messages.Find(t, "Start", 0),
                Update = Messages.Find(t, "Update", 0),
                LateUpdate = Messages.Find(t, "LateUpdate", 0),
                OnDisable = Messages.Find(t, "OnDisable", 0),
                OnDestroy = Messages.Find(t, "OnDestroy", 0),
            });
        }

        public object Call(MethodInfo method, object target, params object[] args)
        {
            if (method == null) return null;
            return Messages.SafeInvoke(method, target, args.Length == 0 ? null : args);
        }
    }

    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>The method of that name on the class or its nearest base that declares one; -1 takes any parameter count.</summary>
        public static MethodInfo Find(Type type, string name, int parameters)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    if (parameters >= 0 && m.GetParameters().Length != parameters) continue;
                    return m;
                }
            }
            return null;
        }

        public static object SafeInvoke(MethodInfo method, object target, object[] args)
        {
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                Debug.LogException(e.InnerException, target as Object);
                return null;
            }
        }

        static MethodInfo FindFor(Type type, string name, object arg)
        {
            var m = Find(type, name, arg == null ? 0 : 1);
            if (m == null && arg == null) m = Find(type, name, 1);
            if (m == null && arg != null) m = Find(type, name, 0);
            return m;
        }

        /// <summary>SendMessage: calls the method if the behaviour has it; true when it had.</summary>
        public static bool Send(MonoBehaviour target, string name, object arg)
        {
            var m = FindFor(target.GetType(), name, arg);
            if (m == null) return false;
            var ps = m.GetParameters();
            SafeInvoke(m, target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
            return true;
        }

        /// <summary>StartCoroutine(string) and Invoke: calls the method and gives back what it returned.</summary>
        public static object Invoke(MonoBehaviour target, string name, object arg)
        {
            var m = FindFor(target.GetType(), name, arg);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            return SafeInvoke(m, target, m.GetParameters().Length == 0 ? null : new[] { arg });
        }
    }
}
