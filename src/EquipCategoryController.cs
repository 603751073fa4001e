/// <summary>
/// A category tab; the list that made it subscribes to SelectThisEquipCategory and marks which tab
/// is selected.
/// </summary>
public class EquipCategoryController : EquipCategoryControllerBase
{
}
