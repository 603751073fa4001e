/// <summary>
/// An empty subclass; all of its behaviour comes from EventNotifier&lt;TutorialEvent&gt;.
/// </summary>
public class TutorialEvent : EventNotifier<TutorialEvent>
{
}
