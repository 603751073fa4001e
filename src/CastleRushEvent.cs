
/// <summary>
/// Marker type that gives castle rush its own shared EventNotifier instance.
/// </summary>
public class CastleRushEvent : EventNotifier<CastleRushEvent>
{
}
