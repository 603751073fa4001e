/// <summary>
/// Event notifier type for friend events.
/// </summary>
public class SocialEvent : EventNotifier<SocialEvent> {}
