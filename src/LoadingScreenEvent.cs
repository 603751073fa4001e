/// <summary>
/// Empty event type; all behavior comes from EventNotifier&lt;LoadingScreenEvent&gt;.
/// </summary>
public class LoadingScreenEvent : EventNotifier<LoadingScreenEvent>
{
}
