/*
 * Connects each command on a StrengthenCommonViewModel to a handler method on this controller when
 * the view model is initialized. When a command runs, its handler takes the sender view model and
 * the command's argument and passes them to a matching virtual hook. Every hook here has an empty
 * body, so nothing happens until a subclass overrides it. Initialize must run before any command
 * fires, because it is the only place the commands get their actions.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;


public class StrengthenCommonControllerBase : uFrame.MVVM.Controller
{
    public StrengthenCommonControllerBase()
    {
    }

    /// <summary>
    /// The base initialization runs first, then the commands are wired. The direct cast throws if a
    /// different view model type is passed in.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeStrengthenCommon(((StrengthenCommonViewModel)(viewModel)));
    }

    /// <summary>
    /// Returns a fresh StrengthenCommonViewModel built with an empty string argument, with no other
    /// values set.
    /// </summary>
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new StrengthenCommonViewModel(string.Empty);
    }

    public virtual void InitializeStrengthenCommon(StrengthenCommonViewModel viewModel)
    {
        // Setting Action replaces whatever action the command had before, so if this runs again on
        // the same view model, each command still has exactly one handler.
        viewModel.OnResetMaterialHero.Action = OnResetMaterialHeroHandler;
        viewModel.OnLoadBaseHeroIcon.Action = OnLoadBaseHeroIconHandler;
        viewModel.OnLoadMaterialHeroIcon.Action = OnLoadMaterialHeroIconHandler;
        viewModel.OnResetBaseHero.Action = OnResetBaseHeroHandler;
        viewModel.OnSetBaseHero.Action = OnSetBaseHeroHandler;
        viewModel.OnBaseTab.Action = OnBaseTabHandler;
        viewModel.OnMaterialTab.Action = OnMaterialTabHandler;
        viewModel.OnAddMaterial.Action = OnAddMaterialHandler;
        viewModel.OnRemoveMaterial.Action = OnRemoveMaterialHandler;
        viewModel.OnChangBoxDescription.Action = OnChangBoxDescriptionHandler;
        viewModel.InitModel.Action = InitModelHandler;
        viewModel.OnLoadBaseAnimation.Action = OnLoadBaseAnimationHandler;
        viewModel.OnLoadMaterialAnimation.Action = OnLoadMaterialAnimationHandler;
    }

    /// <summary>
    /// OnBaseTab, OnMaterialTab and InitModel receive only the view model, because their commands
    /// pass no argument through.
    /// </summary>
    public virtual void OnBaseTab(StrengthenCommonViewModel viewModel)
    {
    }

    public virtual void OnMaterialTab(StrengthenCommonViewModel viewModel)
    {
    }

    public virtual void InitModel(StrengthenCommonViewModel viewModel)
    {
    }

    /// <summary>
    /// Each handler below uses "as", so a sender that is not a StrengthenCommonViewModel reaches
    /// the hook as null. Overrides should check the view model for null before using it.
    /// </summary>
    public virtual void OnResetMaterialHeroHandler(OnResetMaterialHeroCommand command)
    {
        OnResetMaterialHero(command.Sender as StrengthenCommonViewModel, command.Argument);
    }

    public virtual void OnLoadBaseHeroIconHandler(OnLoadBaseHeroIconCommand command)
    {
        OnLoadBaseHeroIcon(command.Sender as StrengthenCommonViewModel, command.Argument);
    }

    public virtual void OnLoadMaterialHeroIconHandler(OnLoadMaterialHeroIconCommand command)
    {
        OnLoadMaterialHeroIcon(command.Sender as StrengthenCommonViewModel, command.Argument);
    }

    public virtual void OnResetBaseHeroHandler(OnResetBaseHeroCommand command)
    {
        OnResetBaseHero(command.Sender as StrengthenCommonViewModel, command.Argument);
    }

    public virtual void OnSetBaseHeroHandler(OnSetBaseHeroCommand command)
    {
        OnSetBaseHero(command.Sender as StrengthenCommonViewModel, command.Argument);
    }

    /// <summary>
    /// The tab and model-init handlers ignore any command argument and forward only the sender.
    /// </summary>
    public virtual void OnBaseTabHandler(OnBaseTabCommand command)
    {
        OnBaseTab(command.Sender as StrengthenCommonViewModel);
    }

    public virtual void OnMaterialTabHandler(OnMaterialTabCommand command)
    {
        OnMaterialTab(command.Sender as StrengthenCommonViewModel);
    }

    public virtual void OnAddMaterialHandler(OnAddMaterialCommand command)
    {
        OnAddMaterial(command.Sender as StrengthenCommonViewModel, command.Argument);
    }

    public virtual void OnRemoveMaterialHandler(OnRemoveMaterialCommand command)
    {
        OnRemoveMaterial(command.Sender as StrengthenCommonViewModel, command.Argument);
    }

    public virtual void OnChangBoxDescriptionHandler(OnChangBoxDescriptionCommand command)
    {
        OnChangBoxDescription(command.Sender as StrengthenCommonViewModel, command.Argument);
    }

    public virtual void InitModelHandler(InitModelCommand command)
    {
        InitModel(command.Sender as StrengthenCommonViewModel);
    }

    public virtual void OnLoadBaseAnimationHandler(OnLoadBaseAnimationCommand command)
    {
        OnLoadBaseAnimation(command.Sender as StrengthenCommonViewModel, command.Argument);
    }

    public virtual void OnLoadMaterialAnimationHandler(OnLoadMaterialAnimationCommand command)
    {
        OnLoadMaterialAnimation(command.Sender as StrengthenCommonViewModel, command.Argument);
    }

    /// <summary>
    /// The hooks for resetting, loading, setting, adding and removing heroes all take a
    /// HeroIconViewModel argument, which comes straight from the command.
    /// </summary>
    public virtual void OnResetMaterialHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
    }

    public virtual void OnLoadBaseHeroIcon(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
    }

    public virtual void OnLoadMaterialHeroIcon(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
    }

    public virtual void OnResetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
    }

    public virtual void OnSetBaseHero(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
    }

    public virtual void OnAddMaterial(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
    }

    public virtual void OnRemoveMaterial(StrengthenCommonViewModel viewModel, HeroIconViewModel arg)
    {
    }

    /// <summary>
    /// This hook is the only one that takes a string argument.
    /// </summary>
    public virtual void OnChangBoxDescription(StrengthenCommonViewModel viewModel, string arg)
    {
    }

    /// <summary>
    /// The two animation hooks take a HeroAnimationViewModel from their commands and, like the
    /// other hooks, do nothing unless overridden.
    /// </summary>
    public virtual void OnLoadBaseAnimation(StrengthenCommonViewModel viewModel, HeroAnimationViewModel arg)
    {
    }

    public virtual void OnLoadMaterialAnimation(StrengthenCommonViewModel viewModel, HeroAnimationViewModel arg)
    {
    }
}
