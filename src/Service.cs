/// <summary>
/// The one instance of a service, made on first use.
/// </summary>
public class Service<T> where T : class, new()
{
    private static T _instance;

    private static readonly object _lock = new object();

    public static T Instance
    {
        get
        {
            // The lock makes concurrent first reads share one instance.
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new T();
                }
                return _instance;
            }
        }
    }
}
