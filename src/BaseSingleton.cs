/// <summary>
/// Lazily creates one T per type argument with new T() on the first read of Instance, without
/// locking.
/// </summary>
public class BaseSingleton<T> where T : class, new()
{
    static T _instance;

    public static T Instance
    {
        get {
            if (BaseSingleton<T>._instance == null)
            {
                BaseSingleton<T>._instance = new T();
            }
            return BaseSingleton<T>._instance;
        }
    }
}
