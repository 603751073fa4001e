/// <summary>
/// The tower screen's view; the base binds the tower's view model, and the castle tower tutorial finds it to point at the tower.
/// </summary>
public class CastleTowerView : CastleTowerViewBase
{
}
