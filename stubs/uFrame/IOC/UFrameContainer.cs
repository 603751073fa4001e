// Replacement of the uFrame framework: the dependency container (uFrame.IOC). Types and named
// instances are registered, resolved, and injected into [Inject] fields and properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute()
        {
        }

        public InjectAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public interface IUFrameContainer
    {
        void RegisterInstance<TBase>(TBase instance, string name = null, bool injectNow = true) where TBase : class;
        void RegisterInstance(Type baseType, object instance, string name = null, bool injectNow = true);
        T Resolve<T>(string name = null) where T : class;
        object Resolve(Type baseType, string name = null);
        IEnumerable<T> ResolveAll<T>();
        IEnumerable<object> ResolveAll(Type type);
        void Inject(object obj);
        object CreateInstance(Type type, params object[] constructorArgs);
    }

    /// <summary>
    /// Instances are kept per (type, name) in registration order; a later registration under the
    /// same key replaces the earlier one.
    /// </summary>
    public class UFrameContainer : IUFrameContainer
    {
        private readonly List<KeyValuePair<TypeName, object>> _instances = new List<KeyValuePair<TypeName, object>>();

        private struct TypeName : IEquatable<TypeName>
        {
            public readonly Type Type;
            public readonly string Name;

            public TypeName(Type type, string name)
            {
                Type = type;
                Name = name;
            }

            public bool Equals(TypeName other)
            {
                return Type == other.Type && Name == other.Name;
            }

            public override bool Equals(object obj)
            {
                return obj is TypeName && Equals((TypeName)obj);
            }

            public override int GetHashCode()
            {
                return Type.GetHashCode() * 31 + (Name == null ? 0 : Name.GetHashCode());
            }
        }

        public UFrameContainer()
        {
            RegisterInstance<IUFrameContainer>(this, null, false);
            RegisterInstance<UFrameContainer>(this, null, false);
        }

        public void RegisterInstance<TBase>(TBase instance, string name = null, bool injectNow = true) where TBase : class
        {
            RegisterInstance(typeof(TBase), instance, name, injectNow);
        }

        public void RegisterInstance(Type baseType, object instance, string name = null, bool injectNow = true)
        {
            var key = new TypeName(baseType, name);
            var index = _instances.FindIndex(x => x.Key.Equals(key));
            var entry = new KeyValuePair<TypeName, object>(key, instance);
            if (index >= 0)
            {
                _instances[index] = entry;
            }
            else
            {
                _instances.Add(entry);
            }
            if (injectNow)
            {
                Inject(instance);
            }
        }

        public T Resolve<T>(string name = null) where T : class
        {
            return Resolve(typeof(T), name) as T;
        }

        /// <summary>
        /// The instance registered under the type and name, or null.
        /// </summary>
        public object Resolve(Type baseType, string name = null)
        {
            // Only registered instances are looked up here: this stub keeps no type mappings, so
            // Resolve never creates an object, unlike uFrame's container, which builds one for a
            // mapped type.
            var key = new TypeName(baseType, name);
            foreach (var pair in _instances)
            {
                if (pair.Key.Equals(key))
                {
                    return pair.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Every instance registered under the type, whatever its name.
        /// </summary>
        public IEnumerable<T> ResolveAll<T>()
        {
            return ResolveAll(typeof(T)).OfType<T>();
        }

        public IEnumerable<object> ResolveAll(Type type)
        {
            var result = new List<object>();
            foreach (var pair in _instances.ToArray())
            {
                if (pair.Key.Type == type && pair.Value != null)
                {
                    result.Add(pair.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Forgets the instances that are engine objects since destroyed.
        /// </summary>
        public void RemoveDestroyed()
        {
            _instances.RemoveAll(x => x.Value is UnityEngine.Object && (UnityEngine.Object)x.Value == null);
        }

        /// <summary>
        /// Sets each [Inject] field and writable property to what the container resolves for its
        /// type and name; a member for which nothing resolves keeps its value.
        /// </summary>
        public void Inject(object obj)
        {
            if (obj == null)
            {
                return;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var type = obj.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(flags | BindingFlags.DeclaredOnly))
                {
                    var attribute = field.GetCustomAttributes(typeof(InjectAttribute), true).FirstOrDefault() as InjectAttribute;
                    if (attribute == null)
                    {
                        continue;
                    }
                    var value = Resolve(field.FieldType, attribute.Name);
                    if (value != null)
                    {
                        field.SetValue(obj, value);
                    }
                }
                foreach (var property in type.GetProperties(flags | BindingFlags.DeclaredOnly))
                {
                    if (!property.CanWrite || property.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    var attribute = property.GetCustomAttributes(typeof(InjectAttribute), true).FirstOrDefault() as InjectAttribute;
                    if (attribute == null)
                    {
                        continue;
                    }
                    var value = Resolve(property.PropertyType, attribute.Name);
                    if (value != null)
                    {
                        property.SetValue(obj, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// Calls the public constructor with the most parameters that the given arguments and the
        /// container can fill, then injects the new object.
        /// </summary>
        public object CreateInstance(Type type, params object[] constructorArgs)
        {
            constructorArgs = constructorArgs ?? new object[0];
            var constructors = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                var args = new object[parameters.Length];
                var ok = true;
                for (var i = 0; i < parameters.Length; i++)
                {
                    var given = constructorArgs.FirstOrDefault(a => a != null && parameters[i].ParameterType.IsInstanceOfType(a));
                    if (given == null)
                    {
                        given = Resolve(parameters[i].ParameterType);
                    }
                    if (given == null && !parameters[i].HasDefaultValue)
                    {
                        ok = false;
                        break;
                    }
                    args[i] = given ?? parameters[i].DefaultValue;
                }
                if (!ok)
                {
                    continue;
                }
                var instance = constructor.Invoke(args);
                Inject(instance);
                return instance;
            }
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            throw new InvalidOperationException("uFrame container: no constructor of " + type.FullName + " can be filled");
        }
    }
}
