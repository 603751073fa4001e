/*
 * Lazy singleton base for components: the first read of Instance builds a persistent GameObject
 * named after T and adds T to it.
 */
using UnityEngine;

public class AutoCreateInstance<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance = null;
	public static T Instance
	{
		get
		{
			// Unity's overloaded null check is also true after the object is destroyed, so a
			// destroyed instance is rebuilt on the next access.
			if (_instance == null)
			{
				var gameObject = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(gameObject);
				_instance = gameObject.AddComponent<T>();
			}

			return _instance;
		}
	}
}
