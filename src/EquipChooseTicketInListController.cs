/// <summary>
/// An equip offered by a ticket; it behaves as any equip entry.
/// </summary>
public class EquipChooseTicketInListController : EquipChooseTicketInListControllerBase
{
}
