/*
 * Base controller that binds the single close command of a ShowNewEquipAnimViewModel to an empty
 * hook a subclass can override. Initialize casts the view model and wires the command, and the
 * handler forwards the sender to the hook.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ShowNewEquipAnimControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeShowNewEquipAnim((ShowNewEquipAnimViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new ShowNewEquipAnimViewModel(string.Empty);
    }

    public virtual void InitializeShowNewEquipAnim(ShowNewEquipAnimViewModel viewModel)
    {
        viewModel.CloseShowNewEquip.Action = CloseShowNewEquipHandler;
    }

    public virtual void CloseShowNewEquip(ShowNewEquipAnimViewModel viewModel)
    {
    }

    public virtual void CloseShowNewEquipHandler(CloseShowNewEquipCommand command)
    {
        // The as cast gives the hook null when the sender has another type.
        CloseShowNewEquip(command.Sender as ShowNewEquipAnimViewModel);
    }
}
