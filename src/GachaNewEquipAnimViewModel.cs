/// <summary>
/// Equipment animation view model that carries one UserEquip in a plain, unbound public field.
/// </summary>
public class GachaNewEquipAnimViewModel : GachaNewEquipAnimViewModelBase{
    public UserEquip Equip;
    public GachaNewEquipAnimViewModel(string id)
        : base(id)
    {
    }
}
