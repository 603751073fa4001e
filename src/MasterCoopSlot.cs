/// <summary>
/// Coop slot id with physical and magical attack values.
/// </summary>
public class MasterCoopSlot : BaseModel
{
    public long CoopSlotId { get; set; }

    public float PAtk { get; set; }

    public float MAtk { get; set; }
}
