/*
 * Wires the over-limit view model's OnOverLimit command to an overridable OnOverLimit method that
 * does nothing here. The handler passes on the command's sender, which is null when it is not a
 * HeroOverLimitNewViewModel.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class HeroOverLimitNewControllerBase : StrengthenCommonController
{
    public HeroOverLimitNewControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // Runs after the base setup; this direct cast throws for a view model of another type.
        this.InitializeHeroOverLimitNew(((HeroOverLimitNewViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroOverLimitNewViewModel(string.Empty);
    }

    public virtual void InitializeHeroOverLimitNew(HeroOverLimitNewViewModel viewModel)
    {
        viewModel.OnOverLimit.Action = this.OnOverLimitHandler;
    }

    public virtual void OnOverLimitHandler(OnOverLimitCommand command)
    {
        this.OnOverLimit(command.Sender as HeroOverLimitNewViewModel);
    }

    public virtual void OnOverLimit(HeroOverLimitNewViewModel viewModel)
    {
    }
}
