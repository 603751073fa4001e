 
/// <summary>
/// Equip view model that adds a public randomStatIndex integer and otherwise leaves its base
/// unchanged.
/// </summary>
public class EquipChooseTicketInListViewModel : EquipChooseTicketInListViewModelBase
{
    public int randomStatIndex;
    public EquipChooseTicketInListViewModel(string id) : base(id)
    {
    }
}
