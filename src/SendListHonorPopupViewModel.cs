// ReSharper disable InconsistentNaming
using uFrame.MVVM.ViewModels;

/// <summary>
/// Its CurrentUser, Showing, Cancel and Send members are created in the base Bind.
/// </summary>
public class SendListHonorPopupViewModel : SendListHonorPopupViewModelBase
{
    
    
    public SendListHonorPopupViewModel(string id) : 
            base(id) {
    }
}
