using System.Collections.Generic;

/// <summary>
/// A ticket: what it is used for (stamina, opening a dungeon, doubling a dungeon event's rewards),
/// for a dungeon ticket which dungeon and event it opens, and for a doubling ticket how many
/// minutes the first ticket and each further one give.
/// </summary>
public class MasterTicket : MasterModel
{
    public MasterTicket()
    {
        ExceptDungeons = new List<long>();
    }

    public string Title { get; private set; }

    public string Description { get; private set; }

    public long Icon { get; private set; }

    public TicketType Type { get; private set; }

    public DungeonType TypeDungeon { get; private set; }

    public DungeonEventType TypeEvent { get; private set; }

    public int Minute { get; private set; }

    public int MinuteBonus { get; private set; }

    /// <summary>
    /// The dungeons a dungeon ticket does not open.
    /// </summary>
    public List<long> ExceptDungeons { get; private set; }
}
