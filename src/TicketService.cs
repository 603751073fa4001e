/*
 * Filters ticket master records by type and keeps one user ticket per master ticket in a temporary
 * store. Each master ticket's user ticket is created the first time it is looked up.
 */
using System.Collections.Generic;
using System.Linq;

public class TicketService : Service<TicketService>
{
    public TicketService() { }

    public List<MasterTicket> GetAllMasterTicket()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterTicket>().ToList();
    }

    public List<MasterTicket> GetTicketStamina()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterTicket>().Where(x => x.Type == TicketType.Stamina).ToList();
    }

    public List<MasterTicket> GetTicketX2()
    {

        return DataService<long, MasterData>.Instance.GetAll<MasterTicket>().Where(x => x.Type == TicketType.DungeonX2).ToList();
    }

    /// <summary>
    /// Only Weekly and Event dungeons have opening tickets. Event tickets must also match the event
    /// type. Any other dungeon type gets an empty list.
    /// </summary>
    public List<MasterTicket> GetTicketForDungeon(DungeonType dungeonType, DungeonEventType eventType)
    {
        if(dungeonType == DungeonType.Weekly)
        {
            return DataService<long, MasterData>.Instance.GetAll<MasterTicket>().Where(x => x.Type == TicketType.DungeonOpen && x.TypeDungeon == dungeonType).ToList();
        }else if(dungeonType == DungeonType.Event)
        {
            return DataService<long, MasterData>.Instance.GetAll<MasterTicket>().Where(x => x.Type == TicketType.DungeonOpen && x.TypeDungeon == dungeonType && x.TypeEvent == eventType).ToList();
        }

        return new List<MasterTicket>();
    }

    public MasterTicket GetMasterById(long id)
    {
        if (id <= 0) return null;
        return DataService<long, MasterData>.Instance.Get<MasterTicket>(id);
    }

    /// <summary>
    /// Returns one user ticket per master ticket, in master order, creating any that are missing.
    /// </summary>
    public List<UserTicket> GetOrCreateAllUserTickets()
    {
        List<MasterTicket> masterTickets = GetAllMasterTicket();
        List<UserTicket> tickets = new List<UserTicket>();
        foreach (var master in masterTickets)
        {
            UserTicket user = GetOrCreateUserTicket(master.Id);
            tickets.Add(user);
        }
        return tickets;
    }

    /// <summary>
    /// Looks in TempData for a ticket with this master id. If none is found, it builds one with
    /// count zero and stores it with PutFakeModel, so a later lookup can return it instead of
    /// building another.
    /// </summary>
    public UserTicket GetOrCreateUserTicket(long masterId)
    {
        UserTicket ticket = Service<TempData>.Instance.GetAll<UserTicket>().FirstOrDefault(x => x != null && x.MasterId == masterId);
        if (ticket == null)
        {
            ticket = CreateNewUserTicket(masterId);
            Service<TempData>.Instance.PutFakeModel(ticket, null);
        }
        return ticket;
    }

    /// <summary>
    /// An unknown master id yields a newly made ticket, so the result is zero rather than an error.
    /// </summary>
    public int GetTicketNumber(long masterId)
    {
        UserTicket ticket = GetOrCreateUserTicket(masterId);
        return ticket.Number;
    }

    /// <summary>
    /// Id -1 and Number 0 mark a locally made ticket that has no stored user record.
    /// </summary>
    UserTicket CreateNewUserTicket(long masterId)
    {
        return new UserTicket
        {
            Id = -1,
            MasterId = masterId,
            Number = 0
        };
    }
}
