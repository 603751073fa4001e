// Stand-in of the Unity engine: Component, Behaviour and MonoBehaviour. A behaviour's messages
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy...) are found by name, on
// private methods too, and called in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [ThreadStatic] static GameObject s_Constructing;
        readonly GameObject m_GameObject;

        /// <summary>
        /// Unity logs a warning when a MonoBehaviour is made with new; this constructor accepts any
        /// caller silently, and the game object comes from s_Constructing, which is null outside
        /// Component.Create.
        /// </summary>
        public Component() { m_GameObject = s_Constructing; }

        internal static Component Create(Type type, GameObject owner)
        {
            var previous = s_Constructing;
            s_Constructing = owner;
            try { return (Component)Activator.CreateInstance(type, true); }
            catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            finally { s_Constructing = previous; }
        }

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }

        public override string name
        {
            get => m_GameObject != null ? m_GameObject.name : base.name;
            set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; }
        }

        public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }

        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
        public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public Component GetComponentInChildren(Type t) { return m_GameObject.GetComponentInChildren(t); }
        public Component GetComponentInChildren(Type t, bool includeInactive) { return m_GameObject.GetComponentInChildren(t, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type t) { return m_GameObject.GetComponentsInChildren(t); }
        public Component[] GetComponentsInChildren(Type t, bool includeInactive) { return m_GameObject.GetComponentsInChildren(t, includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type t) { return m_GameObject.GetComponentInParent(t); }

        public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        internal bool m_Awoken;
        internal bool m_Live;       // OnEnable has been called and OnDisable not since
        internal bool m_Started;
        internal bool m_DestroyCalled;
        internal bool m_Registered;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                RefreshState();
            }
        }

        public bool isActiveAndEnabled => m_Enabled && !m_Destroyed && gameObject != null && gameObject.activeInHierarchy;

        internal void SetEnabledQuiet(bool value) { m_Enabled = value; }

        /// <summary>Calls Awake, OnEnable or OnDisable as the object's activation and the enabled flag ask.</summary>
        internal void RefreshState()
        {
            if (m_Destroyed || m_DestroyCalled || gameObject == null || gameObject.m_Constructing) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !m_Awoken)
            {
                m_Awoken = true;
                OnAwake();
                if (m_Destroyed || m_DestroyCalled) return;
                active = gameObject.activeInHierarchy;
            }
            bool live = active && m_Enabled;
            if (live == m_Live) return;
            m_Live = live;
            if (live)
            {
                EngineLoop.Register(this);
                OnBecameLive();
            }
            else
            {
                OnBecameDead();
                if (!active) OnObjectDeactivated();
            }
        }

        internal void BeforeDestroy()
        {
            if (m_DestroyCalled) return;
            if (m_Live)
            {
                m_Live = false;
                OnBecameDead();
            }
            m_DestroyCalled = true;
            OnObjectDeactivated();
            if (m_Awoken) OnDestroyMessage();
        }

        internal virtual void OnAwake() { }
        internal virtual void OnBecameLive() { }
        internal virtual void OnBecameDead() { }
        internal virtual void OnObjectDeactivated() { }
        internal virtual void OnDestroyMessage() { }
        internal virtual void OnStart() { }
        internal virtual void OnUpdate() { }
        internal virtual void OnLateUpdate() { }
    }

    public class MonoBehaviour : Behaviour
    {
        MessageSet m_Messages;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        MessageSet Messages => m_Messages ?? (m_Messages = MessageSet.For(this));

        internal override void OnAwake() { Messages.Call(Messages.Awake, this); }
        internal override void OnBecameLive() { Messages.Call(Messages.OnEnable, this); }
        internal override void OnBecameDead() { Messages.Call(Messages.OnDisable, this); }
        internal override void OnObjectDeactivated() { StopAllCoroutines(); }
        internal override void OnDestroyMessage()
        {
            EngineLoop.CancelInvokes(this, null);
            Messages.Call(Messages.OnDestroy, this);
        }
        internal override void OnStart()
        {
            var start = Messages.Start;
            if (start == null) return;
            if (start.ReturnType == typeof(IEnumerator))
            {
                var routine = (IEnumerator)Messages.Call(start, this);
                if (routine != null) StartCoroutine(routine);
            }
            else Messages.Call(start, this);
        }
        internal override void OnUpdate() { Messages.Call(Messages.Update, this); }
        internal override void OnLateUpdate() { Messages.Call(Messages.LateUpdate, this); }
        internal void CallParentChanged() { if (m_Awoken) UnityEngine.Messages.Send(this, "OnTransformParentChanged", null); }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutine.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var routine = UnityEngine.Messages.Invoke(this, methodName, value) as IEnumerator;
            if (routine == null) return null;
            var co = StartCoroutine(routine);
            if (co != null) co.m_MethodName = methodName;
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in m_Coroutines.ToArray())
                if (co.m_Routine == routine) co.Stop();
        }

        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }

        public void StopCoroutine(string methodName)
        {
            foreach (var co in m_Coroutines.ToArray())
                if (co.m_MethodName == methodName) co.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (var co in m_Coroutines.ToArray()) co.Stop();
        }

        // ---- invoke ----
        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
        /// <summary>
        /// Unity throws for a negative rate or one up to 0.00001 and treats a rate of exactly 0 as
        /// a single call. This stub passes any rate on: 0 calls the method once every frame, since
        /// EngineLoop moves it to the next frame after each call, and a negative rate gives a
        /// single call, like Invoke.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { EngineLoop.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { EngineLoop.CancelInvokes(this, methodName); }
    }
}
