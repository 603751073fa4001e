using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;

/// <summary>
/// Every handler here is empty, so the popup shows only what the base class and the prefab bind.
/// </summary>
public class PopupStrengthenCommonView : PopupStrengthenCommonViewBase
{  
  /// <summary>
  /// Update the Price property to PriceChanged
  /// </summary>
    public override void PriceChanged (decimal arg1)
    {
    }

    /// <summary>
    /// Update the OldHeroAnim property to OldHeroAnimChanged
    /// </summary>
    public override void OldHeroAnimChanged (HeroAnimationViewModel arg1)
    {
    }

    /// <summary>
    /// Update the NewHeroAnim property to NewHeroAnimChanged
    /// </summary>
    public override void NewHeroAnimChanged (HeroAnimationViewModel arg1)
    {
    }

    /// <summary>
    /// Called when the OnConfirmYes Command is handled
    /// </summary>
    public override void OnConfirmYesExecuted(OnConfirmYesCommand command)
    {
    }

    /// <summary>
    /// Called when the OnConfirmNo Command is handled
    /// </summary>
    public override void OnConfirmNoExecuted(OnConfirmNoCommand command)
    {
    }

    /// <summary>
    /// Called when a command derived from InitPopupBase is handled against ViewModel
    /// </summary>
    /// <param name="command"></param>
    public override void InitPopupModelExecuted(InitPopupModelCommand command)
    {
    }
    /// <summary>
    /// Called once to initialize the view model with a view
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
      base.InitializeViewModel(model);
    }

    /// <summary>
    /// Called once to bind the view to the view model
    /// </summary>
    public override void Bind()
    {
      base.Bind();
    }

    /// <summary>
    /// Called when a command derived from LoadScreenCommand is handled against ViewModel
    /// </summary>
    /// <param name="command"></param>
    public override void OnPopupLoadBaseAnimExecuted(OnPopupLoadBaseAnimCommand command)
    {
    }

    /// <summary>
    /// Called when a command derived from LoadScreenCommand is handled against ViewModel
    /// </summary>
    /// <param name="command"></param>
    public override void OnPopupLoadNewAnimExecuted(OnPopupLoadNewAnimCommand command)
    {
    }
}
