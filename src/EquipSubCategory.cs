/// <summary>
/// Model with a sub-category id and a name settable only inside the class.
/// </summary>
public class EquipSubCategory : BaseModel
{
    public string SubCategoryId { get; set; }
    public string Name { get; private set; }
}
