/*
 * Base controller that binds the two commands of a GachaNewEquipAnimViewModel to hooks a subclass
 * can override. Initialize casts the view model and wires both commands, and each handler forwards
 * the sender to its empty hook.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GachaNewEquipAnimControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The direct cast throws InvalidCastException for any other view model type.
        InitializeGachaNewEquipAnim((GachaNewEquipAnimViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new GachaNewEquipAnimViewModel(string.Empty);
    }

    public virtual void InitializeGachaNewEquipAnim(GachaNewEquipAnimViewModel viewModel)
    {
        viewModel.ShowNewEquipDone.Action = ShowNewEquipDoneHandler;
        viewModel.LoadNewEquipDone.Action = LoadNewEquipDoneHandler;
    }

    public virtual void ShowNewEquipDone(GachaNewEquipAnimViewModel viewModel)
    {
    }

    public virtual void LoadNewEquipDone(GachaNewEquipAnimViewModel viewModel)
    {
    }

    public virtual void ShowNewEquipDoneHandler(ShowNewEquipDoneCommand command)
    {
        ShowNewEquipDone(command.Sender as GachaNewEquipAnimViewModel);
    }

    public virtual void LoadNewEquipDoneHandler(LoadNewEquipDoneCommand command)
    {
        // The as cast gives the hook null when the sender has another type.
        LoadNewEquipDone(command.Sender as GachaNewEquipAnimViewModel);
    }
}
