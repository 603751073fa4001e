/// <summary>
/// Holds a hero subcategory's name and icon id; MasterHeroCategory looks these records up by id.
/// </summary>
public class MasterHeroSubCategory : MasterModel
{
	public string Name {
		get;
		private set;
	}

	public long Icon {
		get;
		set;
	}
}
