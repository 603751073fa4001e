// Stand-in of the Unity engine: ScriptableObject, a data object outside any scene; CreateInstance
// calls its Awake and OnEnable as Unity does.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            foreach (var message in new[] { "Awake", "OnEnable" })
            {
                var m = Messages.Find(type, message, 0);
                if (m != null) Messages.SafeInvoke(m, so, null);
            }
            return so;
        }


    }
}
