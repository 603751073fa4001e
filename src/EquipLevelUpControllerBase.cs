/*
 * Binds the two commands of the equip level up page, start and page reload, to handlers that pass
 * the sender as EquipLevelUpViewModel to empty virtual methods for a subclass to fill.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class EquipLevelUpControllerBase : uFrame.MVVM.Controller
{
    public EquipLevelUpControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, not an as cast, so a non-null view model of another type throws
        // InvalidCastException here instead of arriving as null.
        this.InitializeEquipLevelUp(((EquipLevelUpViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new EquipLevelUpViewModel(string.Empty);
    }

    public virtual void InitializeEquipLevelUp(EquipLevelUpViewModel viewModel)
    {
        viewModel.StartLevelUpEquip.Action = this.StartLevelUpEquipHandler;
        viewModel.ReloadPageLevelUpEquip.Action = this.ReloadPageLevelUpEquipHandler;
    }

    public virtual void StartLevelUpEquipHandler(StartLevelUpEquipCommand command)
    {
        this.StartLevelUpEquip(command.Sender as EquipLevelUpViewModel);
    }

    public virtual void ReloadPageLevelUpEquipHandler(ReloadPageLevelUpEquipCommand command)
    {
        this.ReloadPageLevelUpEquip(command.Sender as EquipLevelUpViewModel);
    }

    public virtual void StartLevelUpEquip(EquipLevelUpViewModel viewModel)
    {
    }

    public virtual void ReloadPageLevelUpEquip(EquipLevelUpViewModel viewModel)
    {
    }
}
