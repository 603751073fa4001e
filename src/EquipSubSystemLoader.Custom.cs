/// <summary>
/// Use this class to customize the Equip sub-system
/// </summary>
public class EquipSubSystemLoader : EquipSubSystemLoaderBase
{

    /// <summary>
    /// Only calls the base Load, which does nothing; registration still comes from LoadAsync.
    /// </summary>
    public override void Load()
    {
        base.Load();
    }

}
