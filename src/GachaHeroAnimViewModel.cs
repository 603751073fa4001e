/// <summary>
/// Hero animation view model that adds nothing beyond its base class's members.
/// </summary>
public class GachaHeroAnimViewModel : GachaHeroAnimViewModelBase{

	public GachaHeroAnimViewModel(string id)
		: base(id)
	{
	}
}
