/*
 * Returns one MonoBehaviour of type T under a lock, reusing an object already in the scene or
 * creating a new one that persists across scene loads.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T _instance;

    static object _lock = new object();

    public static T Instance
    {
        get
        {
            lock (_lock)
            {
                if (_instance != null)
                    return _instance;

                _instance = (T)FindObjectOfType(typeof(T));

                // When more than one T is found, the one found above is still returned.
                if (FindObjectsOfType(typeof(T)).Length > 1)
                {
                    return _instance;
                }

                if (_instance != null)
                    return _instance;

                // Reached only when no T exists yet; the new object is named after the type and
                // survives scene loads.
                GameObject go = new GameObject();
                _instance = go.AddComponent<T>();
                go.name = string.Format("{0}", typeof(T));
                DontDestroyOnLoad(go);

                return _instance;
            }
        }
    }

    void Awake()
    {
        // Destroys a duplicate's whole GameObject; Awake never assigns _instance.
        if (_instance != null && _instance != this)
        {
            DestroyImmediate(this.gameObject);
        }
    }
}
