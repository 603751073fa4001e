using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
/// <summary>
/// Contains the base implementation of the HeroSkinController.
/// </summary>
public class HeroSkinControllerBase : uFrame.MVVM.Controller
{
    /// <summary>
    /// Casts to HeroSkinViewModel, so binding any other view model type throws
    /// InvalidCastException.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeHeroSkin(((HeroSkinViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroSkinViewModel(string.Empty);
    }
    
    /// <summary>
    /// This method will initialize the controller instance when its bound to the view model.
    /// </summary>
    public virtual void InitializeHeroSkin(HeroSkinViewModel viewModel)
    {
        // Routes both view model signals to this controller's handlers.
        viewModel.OnHeroChangeSkin.Action = OnHeroChangeSkinHandler;
        viewModel.OnInitHeroSkinModel.Action = OnInitHeroSkinModelHandler;
    }
    
    /// <summary>
    /// This method will be executed when the OnInitHeroSkinModel command is executed.
    /// </summary>
    public virtual void OnInitHeroSkinModel(HeroSkinViewModel viewModel)
    {
    }
    
    /// <summary>
    /// This method will be executed when the OnHeroChangeSkin command is executed.
    /// </summary>
    public virtual void OnHeroChangeSkinHandler(OnHeroChangeSkinCommand command)
    {
        // Sender is cast with as, so a sender of another type reaches OnHeroChangeSkin as null.
        OnHeroChangeSkin((command.Sender as HeroSkinViewModel), command.Argument);
    }


    /// <summary>
    /// This method will be executed when the OnInitHeroSkinModel command is executed.
    /// </summary>
    public virtual void OnInitHeroSkinModelHandler(OnInitHeroSkinModelCommand command)
    {
        OnInitHeroSkinModel((command.Sender as HeroSkinViewModel));
    }
    
    /// <summary>
    /// This method will be executed when the OnHeroChangeSkin command is executed.
    /// </summary>
    public virtual void OnHeroChangeSkin(HeroSkinViewModel viewModel, SkinType arg)
    {
    }
}
