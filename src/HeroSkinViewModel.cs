/// <summary>
/// Adds a public UserHero field to the generated hero-skin view model.
/// </summary>
public class HeroSkinViewModel : HeroSkinViewModelBase
{
    public UserHero ParamUserHero;

    public HeroSkinViewModel(string id)
        : base(id)
    {
    }
}
