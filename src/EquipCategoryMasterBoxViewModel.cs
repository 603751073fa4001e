 
/// <summary>
/// Concrete view model inheriting all state and commands from its base.
/// </summary>
public class EquipCategoryMasterBoxViewModel : EquipCategoryMasterBoxViewModelBase
{
    public EquipCategoryMasterBoxViewModel(string id) : base(id)
    {
    }
}
