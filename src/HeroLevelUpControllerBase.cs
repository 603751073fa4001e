/*
 * Wires the level-up and show-result commands of a HeroLevelUpViewModel to two empty overridable
 * hooks. Initialize casts the view model and sets each command's Action to its handler. Each
 * handler takes the sending view model from the command and calls its hook.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class HeroLevelUpControllerBase : StrengthenCommonController
{
    public HeroLevelUpControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws if the view model is not a HeroLevelUpViewModel, so this controller must
        // only be given that type.
        this.InitializeHeroLevelUp(((HeroLevelUpViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroLevelUpViewModel(string.Empty);
    }

    public virtual void InitializeHeroLevelUp(HeroLevelUpViewModel viewModel)
    {
        viewModel.OnShowLevelUpResult.Action = this.OnShowLevelUpResultHandler;
        viewModel.OnLevelUp.Action = this.OnLevelUpHandler;
    }

    public virtual void OnShowLevelUpResultHandler(OnShowLevelUpResultCommand command)
    {
        this.OnShowLevelUpResult(command.Sender as HeroLevelUpViewModel);
    }

    public virtual void OnLevelUpHandler(OnLevelUpCommand command)
    {
        this.OnLevelUp(command.Sender as HeroLevelUpViewModel);
    }

    public virtual void OnShowLevelUpResult(HeroLevelUpViewModel viewModel)
    {
    }

    public virtual void OnLevelUp(HeroLevelUpViewModel viewModel)
    {
    }
}
