 
/// <summary>
/// Concrete view model inheriting all state and commands from its base.
/// </summary>
public class EquipCategoryViewModel : EquipCategoryViewModelBase
{
    public EquipCategoryViewModel(string id) : base(id)
    {
    }
}
