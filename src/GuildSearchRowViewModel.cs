/// <summary>
/// Concrete search-row view model; it only forwards the id to its base.
/// </summary>
public class GuildSearchRowViewModel : GuildSearchRowViewModelBase
{
    public GuildSearchRowViewModel (string id) : 
            base(id) {
    }
}
