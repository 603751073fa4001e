/// <summary>
/// Concrete GuildScreen view model; it adds nothing beyond passing the id to its base.
/// </summary>
public class GuildScreenViewModel : GuildScreenViewModelBase
{
    public GuildScreenViewModel (string id) : 
            base(id) {
    }
}
