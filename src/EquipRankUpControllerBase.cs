/*
 * Binds the single StartRankUpEquip command of the rank up page to a handler that passes the
 * sender, cast to EquipRankUpViewModel, to an empty virtual method for a subclass to fill.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class EquipRankUpControllerBase : uFrame.MVVM.Controller
{
    public EquipRankUpControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // A direct cast, so a non-null view model of another type throws here rather than arriving
        // as null.
        this.InitializeEquipRankUp(((EquipRankUpViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new EquipRankUpViewModel(string.Empty);
    }

    public virtual void InitializeEquipRankUp(EquipRankUpViewModel viewModel)
    {
        viewModel.StartRankUpEquip.Action = this.StartRankUpEquipHandler;
    }

    public virtual void StartRankUpEquipHandler(StartRankUpEquipCommand command)
    {
        this.StartRankUpEquip(command.Sender as EquipRankUpViewModel);
    }

    public virtual void StartRankUpEquip(EquipRankUpViewModel viewModel)
    {
    }
}
