/// <summary>
/// Event raised when a new day begins; the quest screens reset their quests on it.
/// </summary>
public class NewDayComming
{
}
