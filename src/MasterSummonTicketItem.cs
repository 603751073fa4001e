/// <summary>
/// Summon ticket package id with its rate.
/// </summary>
public class MasterSummonTicketItem : BaseModel
{
    public long PackageId { get; private set; }

    public float Rate { get; private set; }
}
