/// <summary>
/// Hero-slot equip view model whose only member passes the id to the base.
/// </summary>
public class EquipInHeroViewModel : EquipInHeroViewModelBase
{
    public EquipInHeroViewModel(string id)
        : base(id)
    {
    }
}
