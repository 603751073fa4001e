/// <summary>
/// Level-up result view model whose only member passes the id to the base.
/// </summary>
public class EquipLevelUpResultViewModel : EquipLevelUpResultViewModelBase
{
    public EquipLevelUpResultViewModel(string id)
        : base(id)
    {
    }
}
