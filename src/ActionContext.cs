/// <summary>
/// The place whose pending actions run when the player arrives there.
/// </summary>
public enum ActionContext
{
    Home,
    AdventureMap,
}
