using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
/// <summary>
/// Contains the base implementation of the HeroSkinItemController.
/// </summary>
public class HeroSkinItemControllerBase : uFrame.MVVM.Controller
{
    /// <summary>
    /// Casts to HeroSkinItemViewModel, so any other view model type throws InvalidCastException.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeHeroSkinItem(((HeroSkinItemViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroSkinItemViewModel(string.Empty);
    }
    
    /// <summary>
    /// This method will initialize the controller instance when its bound to the view model.
    /// </summary>
    public virtual void InitializeHeroSkinItem(HeroSkinItemViewModel viewModel)
    {
        // Routes both item signals to this controller's handlers.
        viewModel.OnClickSkinItem.Action = OnClickSkinItemHandler;
        viewModel.OnInitHeroSkinItem.Action = OnInitHeroSkinItemHandler;
    }
    
    /// <summary>
    /// This method will be executed when the OnClickSkinItem command is executed.
    /// </summary>
    public virtual void OnClickSkinItem(HeroSkinItemViewModel viewModel)
    {
    }
    
    /// <summary>
    /// This method will be executed when the OnInitHeroSkinItem command is executed.
    /// </summary>
    public virtual void OnInitHeroSkinItem(HeroSkinItemViewModel viewModel)
    {
    }
    
    /// <summary>
    /// This method will be executed when the OnClickSkinItem command is executed.
    /// </summary>
    public virtual void OnClickSkinItemHandler(OnClickSkinItemCommand command)
    {
        // Sender is cast with as, so a sender of another type arrives as null.
        OnClickSkinItem((command.Sender as HeroSkinItemViewModel));
    }
    
    /// <summary>
    /// This method will be executed when the OnInitHeroSkinItem command is executed.
    /// </summary>
    public virtual void OnInitHeroSkinItemHandler(OnInitHeroSkinItemCommand command)
    {
        OnInitHeroSkinItem((command.Sender as HeroSkinItemViewModel));
    }
}
