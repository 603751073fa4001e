/// <summary>
/// Holds the equipment, the handler and the callback for a single mini equipment icon entry.
/// </summary>
public class EquipIconMiniData
{
    public MasterEquip MasterEquip = null;
    public System.Action<MasterEquipHandler> SelectThisEquip = null;
    public MasterEquipHandler Handler = null;
}
