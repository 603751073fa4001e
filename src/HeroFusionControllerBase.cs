/*
 * Routes the fusion command of a HeroFusionViewModel to an overridable hook. Initialize casts the
 * view model and wires the command's Action. The handler then calls the empty OnFusion with the
 * sending view model.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class HeroFusionControllerBase : StrengthenCommonController
{
    public HeroFusionControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeHeroFusion(((HeroFusionViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroFusionViewModel(string.Empty);
    }

    public virtual void InitializeHeroFusion(HeroFusionViewModel viewModel)
    {
        viewModel.OnFusion.Action = this.OnFusionHandler;
    }

    public virtual void OnFusionHandler(OnFusionCommand command)
    {
        // A sender of another type arrives at OnFusion as null.
        this.OnFusion(command.Sender as HeroFusionViewModel);
    }

    public virtual void OnFusion(HeroFusionViewModel viewModel)
    {
    }
}
