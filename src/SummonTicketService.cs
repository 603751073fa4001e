/*
 * Reads summon ticket master records by id or all at once from the master data store.
 */
using System.Collections.Generic;

public class SummonTicketService : Service<SummonTicketService>
{
    public SummonTicketService() { }

    public MasterSummonTicket GetMasterSummonTicket(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterSummonTicket>(id);
    }

    public List<MasterSummonTicket> GetAllTickets()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterSummonTicket>();
    }
}
