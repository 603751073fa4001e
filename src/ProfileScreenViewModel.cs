// ReSharper disable InconsistentNaming
using uFrame.MVVM.ViewModels;

/// <summary>
/// Its ListHero collection and LoadListHero signal are created in the base Bind.
/// </summary>
public class ProfileScreenViewModel : ProfileScreenViewModelBase
{
    
    
    public ProfileScreenViewModel(string id) : 
            base(id) {
    }
}
