/*
 * Connects the single SelectGachaPack command of a GachaPack view model to this controller.
 * Initialize sets the command's Action to SelectGachaPackHandler, which casts the sender back to
 * the view model and calls SelectGachaPack, an empty method that an override fills in.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class GachaPackControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeGachaPack(viewModel as GachaPackViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new GachaPackViewModel(string.Empty);
    }
    
    public virtual void InitializeGachaPack(GachaPackViewModel viewModel)
    {
        viewModel.SelectGachaPack.Action = SelectGachaPackHandler;
    }
    
    public virtual void SelectGachaPack(GachaPackViewModel viewModel)
    {
    
    }
    
    public virtual void SelectGachaPackHandler(SelectGachaPackCommand command)
    {
         SelectGachaPack(command.Sender as GachaPackViewModel);
    }
}
