/*
 * Controller for PopupConfirmHeroHasEquipViewModel layered on PopupConfirmCommonController. It
 * adds no commands, so Initialize runs the parent's setup and then an empty
 * InitializePopupConfirmHeroHasEquip hook.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupConfirmHeroHasEquipControllerBase : PopupConfirmCommonController
{
    
    public PopupConfirmHeroHasEquipControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException if any other view model type is passed in.
        this.InitializePopupConfirmHeroHasEquip(((PopupConfirmHeroHasEquipViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupConfirmHeroHasEquipViewModel(string.Empty);
    }
    
    public virtual void InitializePopupConfirmHeroHasEquip(PopupConfirmHeroHasEquipViewModel viewModel)
    {
    }
}
