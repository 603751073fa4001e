/// <summary>
/// MasterEquipSubCategory
/// </summary>
public class MasterEquipSubCategory : MasterModel
{
    /// <summary>
    /// Sub-category name and icon.
    /// </summary>
    public MasterEquipSubCategory() { }

    /// <summary>
    /// Name
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Icon
    /// </summary>
    public long Icon { get; set; }
}
