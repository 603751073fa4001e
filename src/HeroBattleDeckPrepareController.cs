/// <summary>
/// Adds nothing to its base; it exists so the loader can create and register it.
/// </summary>
public class HeroBattleDeckPrepareController : HeroBattleDeckPrepareControllerBase
{
}
