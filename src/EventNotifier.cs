public class EventNotifier<T> : EventNotifier
where T : IEventNotifier, new()
{
    /// <summary>
    /// Each closed generic type has its own static _instance; it is created lazily without a lock.
    /// </summary>
    private static IEventNotifier _instance;

    public EventNotifier() {}

    public static IEventNotifier Instance
    {
        get
        {
            if (_instance == null)
            {
				_instance = new EventNotifier<T>();
            }

			return _instance;
        }
    }
}
