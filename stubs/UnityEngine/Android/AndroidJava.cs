// Stand-in of the Unity engine: the Java bridge. There is no Android runtime here: every call
// does nothing and gives the type's default value; a Java object asked for is an inert one.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }

        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return Value<T>(); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return Value<T>(); }
        public T Get<T>(string fieldName) { return Value<T>(); }
        public T GetStatic<T>(string fieldName) { return Value<T>(); }

        static T Value<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("java.lang.Object") : default(T); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
