using System.Collections.Generic;

/// <summary>
/// A summon ticket. A select ticket points to a select package, and a normal ticket lists its
/// packages.
/// </summary>
public class MasterSummonTicket : MasterModel
{
    public MasterSummonTicket()
    {
    }

    public string Name { get; set; }

    public bool IsSelectTicket { get; set; }

    public GachaResultType SummonType { get; set; }

    // Trường hợp ticket bình thường là các Ticket đang có, trường hợp ticket select là list hero có thể lựa chọn
    public List<MasterSummonTicketItem> Packages { get; set; }

    // Trường hợp ticket select là các ticket select package trong game
    public long SelectPackage { get; set; }

    public long IconId { get; private set; }

    /// <summary>
    /// Resolved from SelectPackage on every read, without caching.
    /// </summary>
    public MasterSelectTicket MasterSelectTicket
    {
        get { return DataService<long, MasterData>.Instance.Get<MasterSelectTicket>(SelectPackage); }
    }
}
