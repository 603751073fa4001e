// ReSharper disable InconsistentNaming
using uFrame.MVVM.ViewModels;

/// <summary>
/// Nickname, ShowEmpty, ResultList and the four command signals are created in the base Bind.
/// </summary>
public class SearchViewModel : SearchViewModelBase
{
    
    
    public SearchViewModel(string id) : 
            base(id) {
    }
}
