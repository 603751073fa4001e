/*
 * Concrete skin item view model adding nothing beyond its generated base.
 */
using uFrame.MVVM.ViewModels;
public class HeroSkinItemViewModel : HeroSkinItemViewModelBase
{

    public HeroSkinItemViewModel(string id) :
            base(id)
    {
    }

}
