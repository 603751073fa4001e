// ReSharper disable InconsistentNaming
using uFrame.MVVM.ViewModels;

public class SearchFriendRowViewModel : SearchFriendRowViewModelBase
{
    
    
    /// <summary>
    /// Plain property, not a P&lt;T&gt;, so FillProperties never lists it for binding.
    /// </summary>
    public UserInfo UserInfo { get; set; }

    public SearchFriendRowViewModel(string id) : 
            base(id) {
    }
}
