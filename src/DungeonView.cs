/// <summary>
/// One dungeon of the dungeon list; the base binds its view model, and the dungeon tutorial finds the tutorial dungeon's view.
/// </summary>
public class DungeonView : DungeonViewBase
{
}
