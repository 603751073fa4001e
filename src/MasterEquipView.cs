/// <summary>
/// The view of one master equipment (MasterEquipViewModel); it needs no behaviour beyond its
/// generated base.
/// </summary>
public class MasterEquipView : MasterEquipViewBase
{
}
