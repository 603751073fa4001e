/*
 * Base controller that binds the three commands of a GachaNewMultiEquipAnimViewModel to hooks a
 * subclass can override. Initialize runs the base setup, casts the view model and sets each
 * command's Action to a handler. Each handler casts the command's Sender and forwards it to the
 * empty hook of the same name.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GachaNewMultiEquipAnimControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The direct cast throws InvalidCastException for any other view model type, after
        // base.Initialize has run.
        InitializeGachaNewMultiEquipAnim((GachaNewMultiEquipAnimViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new GachaNewMultiEquipAnimViewModel(string.Empty);
    }

    public virtual void InitializeGachaNewMultiEquipAnim(GachaNewMultiEquipAnimViewModel viewModel)
    {
        // The InitializeNewMultiEquip command is wired like the others; its hook is not called
        // from Initialize itself.
        viewModel.InitializeNewMultiEquip.Action = InitializeNewMultiEquipHandler;
        viewModel.ShowNewMultiEquipDone.Action = ShowNewMultiEquipDoneHandler;
        viewModel.LoadNewMultiEquipDone.Action = LoadNewMultiEquipDoneHandler;
    }

    public virtual void InitializeNewMultiEquip(GachaNewMultiEquipAnimViewModel viewModel)
    {
    }

    public virtual void ShowNewMultiEquipDone(GachaNewMultiEquipAnimViewModel viewModel)
    {
    }

    public virtual void LoadNewMultiEquipDone(GachaNewMultiEquipAnimViewModel viewModel)
    {
    }

    public virtual void InitializeNewMultiEquipHandler(InitializeNewMultiEquipCommand command)
    {
        InitializeNewMultiEquip(command.Sender as GachaNewMultiEquipAnimViewModel);
    }

    public virtual void ShowNewMultiEquipDoneHandler(ShowNewMultiEquipDoneCommand command)
    {
        ShowNewMultiEquipDone(command.Sender as GachaNewMultiEquipAnimViewModel);
    }

    public virtual void LoadNewMultiEquipDoneHandler(LoadNewMultiEquipDoneCommand command)
    {
        // The as cast gives the hook null when the sender is not a
        // GachaNewMultiEquipAnimViewModel.
        LoadNewMultiEquipDone(command.Sender as GachaNewMultiEquipAnimViewModel);
    }
}
