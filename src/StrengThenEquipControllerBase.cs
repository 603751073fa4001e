/*
 * Base controller that binds the ShowAnim and StartAnim commands of a StrengThenEquipViewModel to
 * empty hooks a subclass can override. Initialize casts the view model and wires both commands,
 * and each handler forwards the sender to its hook.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class StrengThenEquipControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The direct cast throws InvalidCastException for any other view model type.
        InitializeStrengThenEquip((StrengThenEquipViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new StrengThenEquipViewModel(string.Empty);
    }

    public virtual void InitializeStrengThenEquip(StrengThenEquipViewModel viewModel)
    {
        viewModel.ShowAnim.Action = ShowAnimHandler;
        viewModel.StartAnim.Action = StartAnimHandler;
    }

    public virtual void ShowAnim(StrengThenEquipViewModel viewModel)
    {
    }

    public virtual void StartAnim(StrengThenEquipViewModel viewModel)
    {
    }

    public virtual void ShowAnimHandler(ShowAnimCommand command)
    {
        ShowAnim(command.Sender as StrengThenEquipViewModel);
    }

    public virtual void StartAnimHandler(StartAnimCommand command)
    {
        // The as cast gives the hook null when the sender has another type.
        StartAnim(command.Sender as StrengThenEquipViewModel);
    }
}
