/*
 * Routes the rank-up view model's three commands to overridable methods that do nothing here:
 * rank-up info, rank-up and holy-water initialization. Initialize runs the base controller's setup
 * before it sets each command's action. Each handler casts the command's sender with as, so a
 * sender of another type reaches its method as null.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class HeroRankUpNewControllerBase : StrengthenCommonController
{
    public HeroRankUpNewControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This direct cast throws for a view model of another type, unlike the handlers' as casts.
        this.InitializeHeroRankUpNew(((HeroRankUpNewViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroRankUpNewViewModel(string.Empty);
    }

    public virtual void InitializeHeroRankUpNew(HeroRankUpNewViewModel viewModel)
    {
        viewModel.OnRankUpInfo.Action = this.OnRankUpInfoHandler;
        viewModel.OnRankUp.Action = this.OnRankUpHandler;
        viewModel.OnInitHolyWater.Action = this.OnInitHolyWaterHandler;
    }

    public virtual void OnRankUpInfoHandler(OnRankUpInfoCommand command)
    {
        this.OnRankUpInfo(command.Sender as HeroRankUpNewViewModel);
    }

    public virtual void OnRankUpHandler(OnRankUpCommand command)
    {
        this.OnRankUp(command.Sender as HeroRankUpNewViewModel);
    }

    public virtual void OnInitHolyWaterHandler(OnInitHolyWaterCommand command)
    {
        this.OnInitHolyWater(command.Sender as HeroRankUpNewViewModel);
    }

    public virtual void OnRankUpInfo(HeroRankUpNewViewModel viewModel)
    {
    }

    public virtual void OnRankUp(HeroRankUpNewViewModel viewModel)
    {
    }

    public virtual void OnInitHolyWater(HeroRankUpNewViewModel viewModel)
    {
    }
}
