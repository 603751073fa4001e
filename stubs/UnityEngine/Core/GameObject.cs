// Stand-in of the Unity engine: GameObject, holding a Transform and its components, with activation
// and the messages it brings (Awake, OnEnable, OnDisable, OnDestroy).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        static readonly List<GameObject> s_All = new List<GameObject>();
        internal readonly List<Component> ComponentList = new List<Component>();
        bool m_ActiveSelf = true;
        internal SceneData m_Scene;
        internal bool m_Constructing;
        Transform m_Transform;

        public GameObject() : this(null) { }
        public GameObject(string name) : this(name, null) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name ?? "New Game Object";
            bool rect = components != null && components.Any(t => t == typeof(RectTransform));
            m_Transform = (Transform)Component.Create(rect ? typeof(RectTransform) : typeof(Transform), this);
            ComponentList.Add(m_Transform);
            m_Scene = SceneManager.ActiveSceneData;
            m_Scene.roots.Add(this);
            s_All.Add(this);
            if (components != null)
                foreach (var t in components)
                    if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        internal GameObject(string name, bool constructing, Type transformType)
        {
            this.name = name;
            m_Constructing = constructing;
            m_Transform = (Transform)Component.Create(transformType, this);
            ComponentList.Add(m_Transform);
            m_Scene = SceneManager.ActiveSceneData;
            m_Scene.roots.Add(this);
            s_All.Add(this);
        }

        internal void SetActiveQuiet(bool value) { m_ActiveSelf = value; }

        internal static IEnumerable<GameObject> AllGameObjects() { return s_All.ToArray(); }

        /// <summary>Makes this tree a prefab asset: never awake, in no scene, found by no Find.</summary>
        internal void MakeAsset()
        {
            m_Scene?.roots.Remove(this);
            foreach (var g in SelfAndDescendants(true).ToList()) { g.m_Scene = null; s_All.Remove(g); }
        }
        internal static void ForgetAll() { s_All.Clear(); }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is accepted here, while Unity logs an error for a layer outside 0 to 31 and
        /// keeps the old one.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is stored here, while Unity throws a UnityException when the tag is not
        /// defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => m_ActiveSelf;
        [Obsolete] public bool active { get => activeInHierarchy; set => SetActive(value); }

        public bool activeInHierarchy
        {
            get
            {
                // A destroyed object just reads as inactive here, while Unity throws a
                // MissingReferenceException when this property is read on a destroyed GameObject.
                if (m_Destroyed || !m_ActiveSelf) return false;
                var p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            // Calling this on a destroyed object is silently ignored here, while Unity throws a
            // MissingReferenceException.
            if (m_ActiveSelf == value || m_Destroyed) return;
            m_ActiveSelf = value;
            RefreshTree();
        }

        /// <summary>Brings every behaviour of this object and its children to the state its activation asks for.</summary>
        internal void RefreshTree()
        {
            if (m_Constructing || m_Destroyed) return;
            foreach (var c in ComponentList.ToArray())
                if (c is Behaviour b) b.RefreshState();
            foreach (var child in m_Transform.Children.ToArray())
                child.gameObject.RefreshTree();
        }

        internal void EndConstruction()
        {
            m_Constructing = false;
            foreach (var child in m_Transform.Children) child.gameObject.EndConstructionQuiet();
            RefreshTree();
        }

        void EndConstructionQuiet()
        {
            m_Constructing = false;
            foreach (var child in m_Transform.Children) child.gameObject.EndConstructionQuiet();
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (componentType == typeof(Transform)) return null;
            if (componentType == typeof(RectTransform))
            {
                if (m_Transform is RectTransform) return null;
                ReplaceTransform(typeof(RectTransform));
                return m_Transform;
            }
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
                throw new ArgumentException("Cannot add a component of type " + componentType);
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(componentType))
                return null;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && !GetComponent(t)) AddComponent(t);
            var c = Component.Create(componentType, this);
            ComponentList.Add(c);
            if (!m_Constructing && c is Behaviour b) b.RefreshState();
            return c;
        }

        internal void AddClonedComponent(Component c) { ComponentList.Add(c); }

        internal void ReplaceTransform(Type type)
        {
            var old = m_Transform;
            var tr = (Transform)Component.Create(type, this);
            tr.TakeOver(old);
            m_Transform = tr;
            ComponentList[0] = tr;
            old.MarkDestroyed();
        }

        internal void RemoveComponent(Component c)
        {
            if (!ComponentList.Contains(c)) return;
            if (c is Behaviour b) b.BeforeDestroy();
            ComponentList.Remove(c);
            c.MarkDestroyed();
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in ComponentList)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (var c in ComponentList)
                if (!c.m_Destroyed && c is T t) return t;
            return default(T);
        }

        public Component GetComponent(string type)
        {
            foreach (var c in ComponentList)
                if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }

        public Component[] GetComponents(Type type) { return ComponentList.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray(); }
        public T[] GetComponents<T>() { return ComponentList.Where(c => !c.m_Destroyed).OfType<T>().ToArray(); }
        public void GetComponents(Type type, List<Component> results) { results.Clear(); results.AddRange(GetComponents(type)); }

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var child in m_Transform.Children.ToArray())
                foreach (var g in child.gameObject.SelfAndDescendants(includeInactive))
                    yield return g;
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (var g in SelfAndDescendants(includeInactive))
            {
                var c = g.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (var g in SelfAndDescendants(includeInactive))
            {
                var c = g.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return SelfAndDescendants(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray(); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return SelfAndDescendants(includeInactive).SelectMany(g => g.GetComponents(type)).ToArray(); }

        IEnumerable<GameObject> SelfAndAncestors(bool includeInactive)
        {
            for (var t = m_Transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) yield return t.gameObject;
        }

        public T GetComponentInParent<T>() { return GetComponentInParent<T>(false); }
        public T GetComponentInParent<T>(bool includeInactive)
        {
            foreach (var g in SelfAndAncestors(includeInactive))
            {
                var c = g.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
        public Component GetComponentInParent(Type type)
        {
            foreach (var g in SelfAndAncestors(false))
            {
                var c = g.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return SelfAndAncestors(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray(); }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in ComponentList.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed)
                    received |= Messages.Send(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- find ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains('/'))
            {
                bool absolute = name.StartsWith("/");
                var path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = path.Substring(0, slash), rest = path.Substring(slash + 1);
                foreach (var root in SceneManager.LoadedScenes().SelectMany(s => s.roots.ToArray()))
                {
                    if (root.name != first || !root.activeInHierarchy) continue;
                    var t = root.transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                if (absolute) return null;
            }
            foreach (var go in s_All)
                if (!go.m_Destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// A tag that is not defined just finds nothing and gives null here, while Unity throws a
        /// UnityException for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return s_All.FirstOrDefault(g => !g.m_Destroyed && g.activeInHierarchy && g.tag == tag); }

        // ---- destroy ----
        internal void DestroyGameObject()
        {
            if (m_Destroyed) return;
            // OnDisable / OnDestroy reach the children first's parent order: parent, then children.
            var all = SelfAndDescendants(true).ToList();
            foreach (var g in all)
                foreach (var c in g.ComponentList.ToArray())
                    if (c is Behaviour b) b.BeforeDestroy();
            var parent = m_Transform.parent;
            if (parent != null) parent.Children.Remove(m_Transform);
            else m_Scene?.roots.Remove(this);
            foreach (var g in all)
            {
                foreach (var c in g.ComponentList) c.MarkDestroyed();
                g.m_Destroyed = true;
                s_All.Remove(g);
            }
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException() { }
        public MissingReferenceException(string message) : base(message) { }
    }

}
