/*
 * Concrete social screen view model that only passes its id to SocialScreenViewModelBase.
 */
using uFrame.Kernel;  
using uFrame.MVVM; 
using uFrame.MVVM.Services;
/// <summary>
/// SocialScreenViewModel
/// </summary>
public class SocialScreenViewModel : SocialScreenViewModelBase
{
    public SocialScreenViewModel(string id) : base(id)
    {
    }
  
}
