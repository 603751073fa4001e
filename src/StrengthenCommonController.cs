/*
 * Controller for the common strengthen screen. Every override only forwards to the base class, so
 * its behavior is exactly that of StrengthenCommonControllerBase.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class StrengthenCommonController : StrengthenCommonControllerBase
{
    public StrengthenCommonController() {
    }

    public override void InitializeStrengthenCommon(StrengthenCommonViewModel viewModel)
    {
        base.InitializeStrengthenCommon(viewModel);
    }
    /// <summary>
    /// The HeroIconViewModel argument matches the Argument type carried by OnSetBaseHeroCommand in
    /// StrengthenEvents.cs. OnAddMaterial and OnRemoveMaterial below pair the same way with their
    /// commands.
    /// </summary>
    public override void OnSetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnSetBaseHero(viewModel,arg);
    }

    public override void OnBaseTab(StrengthenCommonViewModel viewModel)
    {
        base.OnBaseTab(viewModel);
    }

    public override void OnMaterialTab(StrengthenCommonViewModel viewModel)
    {
        base.OnMaterialTab(viewModel);
    }

    public override void OnAddMaterial(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnAddMaterial(viewModel,arg);
    }

    public override void OnRemoveMaterial(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
        base.OnRemoveMaterial(viewModel,arg);
    }

    /// <summary>
    /// The string argument matches the System.String Argument of OnChangBoxDescriptionCommand.
    /// </summary>
    public override void OnChangBoxDescription(StrengthenCommonViewModel viewModel, string arg)
    {
        base.OnChangBoxDescription(viewModel,arg);
    }

    public override void InitModel(StrengthenCommonViewModel viewModel)
    {
        base.InitModel(viewModel);
    }

    /// <summary>
    /// Both animation handlers take a HeroAnimationViewModel, which is the type carried by
    /// OnLoadBaseAnimationCommand and OnLoadMaterialAnimationCommand.
    /// </summary>
    public override void OnLoadBaseAnimation(StrengthenCommonViewModel viewModel, HeroAnimationViewModel arg)
    {
        base.OnLoadBaseAnimation(viewModel,arg);
    }

    public override void OnLoadMaterialAnimation(StrengthenCommonViewModel viewModel, HeroAnimationViewModel arg)
    {
        base.OnLoadMaterialAnimation(viewModel,arg);
    }
}
