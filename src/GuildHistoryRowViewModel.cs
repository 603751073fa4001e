/*
 * Concrete history row view model that only passes its id through.
 */
using uFrame.MVVM.ViewModels;

public class GuildHistoryRowViewModel : GuildHistoryRowViewModelBase
{
    public GuildHistoryRowViewModel(string id) : base(id)
    {
    }
}
