using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of objects made from prefabs under Resources, keyed by the prefab's path; a pooled copy is
/// named after that path, so a returned object goes back under its own key.
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
    private readonly Dictionary<string, Stack<GameObject>> _pool = new Dictionary<string, Stack<GameObject>>();

    /// <summary>
    /// A pooled copy, or a new one from the prefab; null when there is neither.
    /// </summary>
    public GameObject GetObjectFromPool(string path)
    {
        Stack<GameObject> stack;
        if (_pool.TryGetValue(path, out stack))
        {
            while (stack.Count > 0)
            {
                var pooled = stack.Pop();
                if (pooled != null)
                {
                    return pooled;
                }
            }
        }

        var prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            return null;
        }
        var go = Instantiate(prefab);
        go.name = path;
        return go;
    }

    public void ReturnObjectToPool(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(false);
        go.transform.SetParent(transform, false);

        Stack<GameObject> stack;
        if (!_pool.TryGetValue(go.name, out stack))
        {
            stack = new Stack<GameObject>();
            _pool[go.name] = stack;
        }
        stack.Push(go);
    }

    /// <summary>
    /// Destroys every pooled object.
    /// </summary>
    public void ClearObjectPool()
    {
        foreach (var stack in _pool.Values)
        {
            foreach (var go in stack)
            {
                if (go != null)
                {
                    Destroy(go);
                }
            }
        }
        _pool.Clear();
    }
}
