// Stand-in of the Unity engine: the copy Instantiate makes of a GameObject: its children and
// components, with the fields Unity serializes (public or [SerializeField], not [NonSerialized]);
// references into the copied hierarchy point at the copies, others stay.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        const int MaxDepth = 10;

        public static GameObject CloneGameObject(GameObject original, Transform parent, bool worldStays, (Vector3, Quaternion)? placement, Dictionary<Object, Object> map = null)
        {
            map = map ?? new Dictionary<Object, Object>();
            var root = CreateTree(original, map);
            foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, pair.Value, map);
            root.name = original.name + "(Clone)";
            if (parent != null) root.transform.AttachQuiet(parent, worldStays && placement == null);
            if (placement != null)
            {
                root.transform.position = placement.Value.Item1;
                root.transform.rotation = placement.Value.Item2;
            }
            root.EndConstruction();
            return root;
        }

        static GameObject CreateTree(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name, true, original.transform.GetType());
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.CopyLocal(original.transform);
            if (original.transform is RectTransform rt) ((RectTransform)go.transform).CopyRect(rt);
            go.SetActiveQuiet(original.activeSelf);
            go.layer = original.layer;
            go.tag = original.tag;
            foreach (var c in original.ComponentList)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var copy = Component.Create(c.GetType(), go);
                go.AddClonedComponent(copy);
                map[c] = copy;
                if (c is Behaviour b) ((Behaviour)copy).SetEnabledQuiet(b.enabled);
            }
            foreach (var child in original.transform.Children)
            {
                var childCopy = CreateTree(child.gameObject, map);
                childCopy.transform.AttachQuiet(go.transform, false);
            }
            return go;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            for (var t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(Flags))
                {
                    if (!Serialized(f)) continue;
                    if (TryCopy(f.GetValue(from), f.FieldType, map, depth, out var value)) f.SetValue(to, value);
                }
            }
        }

        static bool UserSerializable(Type t)
        {
            if (t.IsInterface || t.IsAbstract || typeof(Object).IsAssignableFrom(t)) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static bool TryCopy(object value, Type declared, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = value;
            if (typeof(Object).IsAssignableFrom(declared))
            {
                if (value is Object o && map.TryGetValue(o, out var mapped)) result = mapped;
                return true;
            }
            // Every struct is copied as one value, so lists or class objects inside it stay shared
            // with the original. Unity copies only serializable structs, gives those their own
            // lists, and leaves a struct type it cannot serialize at its default.
            if (declared.IsPrimitive || declared.IsEnum || declared == typeof(string) || declared.IsValueType) return true;
            if (depth >= MaxDepth) return false;
            if (declared.IsArray && declared.GetArrayRank() == 1)
            {
                if (value == null) { result = Array.CreateInstance(declared.GetElementType(), 0); return true; }
                var src = (Array)value;
                var arr = Array.CreateInstance(declared.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                    if (TryCopy(src.GetValue(i), declared.GetElementType(), map, depth + 1, out var e)) arr.SetValue(e, i);
                result = arr;
                return true;
            }
            if (declared.IsGenericType && declared.GetGenericTypeDefinition() == typeof(List<>))
            {
                var elementType = declared.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(declared);
                if (value != null)
                    foreach (var item in (IList)value)
                        list.Add(TryCopy(item, elementType, map, depth + 1, out var e) ? e : null);
                result = list;
                return true;
            }
            if (UserSerializable(declared))
            {
                // A null field of a [Serializable] class is left as it is in the fresh component
                // here. Unity does not keep null for such fields and gives the copy a new default
                // instance instead.
                if (value == null) return false;
                var type = value.GetType();
                object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, copy, map, depth + 1);
                result = copy;
                return true;
            }
            return false;
        }
    }
}
