using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// This class, HeroesOfBagControllerBase, is the base class that all Controllers that are handling HeroesOfBagViewModel(s).
/// Inherit from this class to add your own logic.
/// NOTE: You should not change this type.
/// </summary>
public class HeroesOfBagControllerBase : uFrame.MVVM.Controller
{
    /// <summary>
    /// Casts the model to HeroesOfBagViewModel and throws InvalidCastException for any other type.
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeHeroesOfBag((HeroesOfBagViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new HeroesOfBagViewModel(string.Empty);
    }

    /// <summary>
    /// This method will be invoked when a HeroesOfBagViewModel is being initialized.  This allows you to assign Action handlers to your commands in your application to handle when the command is published.
    /// </summary>
    /// <param name="viewModel">The HeroesOfBagViewModel that has been created and initialized</param>
    public virtual void InitializeHeroesOfBag(HeroesOfBagViewModel viewModel)
    {
        // Routes all eight commands; a command whose Action is not set here has no handler.
        viewModel.ClickHeroOfBag.Action = new System.Action<ClickHeroOfBagCommand>(ClickHeroOfBagHandler);
        viewModel.LoadHeroesOfBag.Action = new System.Action<LoadHeroesOfBagCommand>(LoadHeroesOfBagHandler);
        viewModel.LoadHeroesOfBagDone.Action = new System.Action<LoadHeroesOfBagDoneCommand>(LoadHeroesOfBagDoneHandler);
        viewModel.RefreshHeroesOfBag.Action = new System.Action<RefreshHeroesOfBagCommand>(RefreshHeroesOfBagHandler);
        viewModel.SelectFirstHeroOfBag.Action = new System.Action<SelectFirstHeroOfBagCommand>(SelectFirstHeroOfBagHandler);
        viewModel.ToggleSkipHeroType.Action = new System.Action<ToggleSkipHeroTypeCommand>(ToggleSkipHeroTypeHandler);
        viewModel.ResetHeroesOfBag.Action = new System.Action<ResetHeroesOfBagCommand>(ResetHeroesOfBagHandler);
        viewModel.DeselectAllHeroesOfBag.Action = new System.Action<DeselectAllHeroesOfBagCommand>(DeselectAllHeroesOfBagHandler);
    }

    public virtual void LoadHeroesOfBag(HeroesOfBagViewModel viewModel)
    {
    }

    public virtual void LoadHeroesOfBagDone(HeroesOfBagViewModel viewModel)
    {
    }

    public virtual void RefreshHeroesOfBag(HeroesOfBagViewModel viewModel)
    {
    }

    public virtual void SelectFirstHeroOfBag(HeroesOfBagViewModel viewModel)
    {
    }

    public virtual void ResetHeroesOfBag(HeroesOfBagViewModel viewModel)
    {
    }

    public virtual void DeselectAllHeroesOfBag(HeroesOfBagViewModel viewModel)
    {
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroesOfBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroesOfBagViewModel</param>
    public virtual void ClickHeroOfBagHandler(ClickHeroOfBagCommand command)
    {
        // Passes the clicked hero from the command Argument; Sender may arrive as null after the
        // "as" cast.
        ClickHeroOfBag(command.Sender as HeroesOfBagViewModel, command.Argument);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroesOfBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroesOfBagViewModel</param>
    public virtual void LoadHeroesOfBagHandler(LoadHeroesOfBagCommand command)
    {
        LoadHeroesOfBag(command.Sender as HeroesOfBagViewModel);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroesOfBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroesOfBagViewModel</param>
    public virtual void LoadHeroesOfBagDoneHandler(LoadHeroesOfBagDoneCommand command)
    {
        LoadHeroesOfBagDone(command.Sender as HeroesOfBagViewModel);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroesOfBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroesOfBagViewModel</param>
    public virtual void RefreshHeroesOfBagHandler(RefreshHeroesOfBagCommand command)
    {
        RefreshHeroesOfBag(command.Sender as HeroesOfBagViewModel);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroesOfBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroesOfBagViewModel</param>
    public virtual void SelectFirstHeroOfBagHandler(SelectFirstHeroOfBagCommand command)
    {
        SelectFirstHeroOfBag(command.Sender as HeroesOfBagViewModel);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroesOfBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroesOfBagViewModel</param>
    public virtual void ToggleSkipHeroTypeHandler(ToggleSkipHeroTypeCommand command)
    {
        // Passes the hero type to toggle from the command Argument.
        ToggleSkipHeroType(command.Sender as HeroesOfBagViewModel, command.Argument);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroesOfBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroesOfBagViewModel</param>
    public virtual void ResetHeroesOfBagHandler(ResetHeroesOfBagCommand command)
    {
        ResetHeroesOfBag(command.Sender as HeroesOfBagViewModel);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroesOfBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroesOfBagViewModel</param>
    public virtual void DeselectAllHeroesOfBagHandler(DeselectAllHeroesOfBagCommand command)
    {
        DeselectAllHeroesOfBag(command.Sender as HeroesOfBagViewModel);
    }

    public virtual void ClickHeroOfBag(HeroesOfBagViewModel viewModel, HeroInBagViewModel arg)
    {
    }

    public virtual void ToggleSkipHeroType(HeroesOfBagViewModel viewModel, HeroType arg)
    {
    }
}
