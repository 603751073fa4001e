using UnityEngine;

/// <summary>
/// Keeps a static reference to the first instance of T found on an awakened object.
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class MonoReference<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>
    /// Shared by every subclass of the same T. The first awakened object sets it, and later ones
    /// leave it unchanged.
    /// </summary>
    private static T instance;

    public static T Instance
    {
        get { return instance; }
    }

    public void Awake()
    {
        if (instance == null)
        {
            instance = gameObject.GetComponent<T>();
        }

        OnAwake();
    }

    public void OnDestroy()
    {
        OnDestroyObj();
        // Cleared after OnDestroyObj, so overrides can still read Instance.
        if (instance == gameObject.GetComponent<T>())
        {
            instance = null;
        }
    }

    /// <summary>
    /// Virtual Method
    /// </summary>
    public virtual void OnAwake()
    {
    }

    /// <summary>
    /// OnDestroy 시 추가 작업이 필요한 컴포넌트는 이 함수를 재정의 한다.
    /// </summary>
    public virtual void OnDestroyObj()
    {

    }  
}
