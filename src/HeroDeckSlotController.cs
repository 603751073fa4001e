/*
 * Gives every deck slot its own hero icon view model and turns icon clicks into slot clicks. On
 * load it copies the slot's UserHero into the icon and initialises that icon.
 */
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UniRx;

public class HeroDeckSlotController : HeroDeckSlotControllerBase
{
    #region Initialize

    public override void InitializeHeroDeckSlot(HeroDeckSlotViewModel viewModel)
    {
        base.InitializeHeroDeckSlot(viewModel);

        // Create HeroIconViewModel
        viewModel.HeroIcon = this.CreateViewModel<HeroIconViewModel>();

        // Event Click HeroIcon 
        viewModel.HeroIcon.OnClickHeroIcon.Subscribe(command =>
        {
            viewModel.ExecuteClickHeroDeckSlot();
        });
    }

    #endregion

    public override void LoadHeroDeckSlot(HeroDeckSlotViewModel viewModel)
    {
        base.LoadHeroDeckSlot(viewModel);
        // Without an icon, which InitializeHeroDeckSlot creates, loading stops before the hero is
        // copied.
        if(viewModel.HeroIcon == null)
        {
            return;
        }
        viewModel.HeroIcon.Hero = viewModel.UserHero;
        viewModel.HeroIcon.ExecuteOnInitHeroIcon();
    }
    public override void ClickHeroDeckSlot(HeroDeckSlotViewModel viewModel)
    {
        base.ClickHeroDeckSlot(viewModel);
    }
}
