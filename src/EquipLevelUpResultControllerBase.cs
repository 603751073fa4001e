/*
 * Ties the level up result popup to its view model type: CreateEmpty builds an
 * EquipLevelUpResultViewModel and Initialize casts to it. InitializeEquipLevelUpResult binds no
 * commands.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class EquipLevelUpResultControllerBase : uFrame.MVVM.Controller
{
    public EquipLevelUpResultControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeEquipLevelUpResult(((EquipLevelUpResultViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new EquipLevelUpResultViewModel(string.Empty);
    }

    public virtual void InitializeEquipLevelUpResult(EquipLevelUpResultViewModel viewModel)
    {
    }
}
