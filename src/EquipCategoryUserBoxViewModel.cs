 
/// <summary>
/// Concrete view model inheriting all state and commands from its base.
/// </summary>
public class EquipCategoryUserBoxViewModel : EquipCategoryUserBoxViewModelBase
{
    public EquipCategoryUserBoxViewModel(string id) : base(id)
    {
    }
}
