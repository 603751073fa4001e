/// <summary>
/// Holds exchange and package ids, a source id with its count, and a reward; it does not inherit
/// MasterModel.
/// </summary>
public class MasterRaidExchange
{
    public long ItemExchangeId { get; set; }
    public long ItemPackageId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public long SourceId { get; set; }
    public int SourceNumber { get; set; }
    public MasterReward Reward { get; set; }
}
