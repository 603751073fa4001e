/// <summary>
/// The view of one master equipment (MasterEquipViewModel): once bound, it loads its equipment's
/// name, rarity and stats.
/// </summary>
public class MasterEquipView : MasterEquipViewBase
{
    public override void AfterBind()
    {
        base.AfterBind();
        ExecuteLoadMasterEquip();
    }
}
