using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// This class, HeroRankingScreenControllerBase, is the base class that all Controllers that are handling HeroRankingScreenViewModel(s).
/// Inherit from this class to add your own logic.
/// NOTE: You should not change this type.
/// </summary>
public class HeroRankingScreenControllerBase : uFrame.MVVM.Controller
{
    /// <summary>
    /// Casts the model to HeroRankingScreenViewModel and throws InvalidCastException for any other
    /// type.
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeHeroRankingScreen((HeroRankingScreenViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new HeroRankingScreenViewModel(string.Empty);
    }

    /// <summary>
    /// This method will be invoked when a HeroRankingScreenViewModel is being initialized.  This allows you to assign Action handlers to your commands in your application to handle when the command is published.
    /// </summary>
    /// <param name="viewModel">The HeroRankingScreenViewModel that has been created and initialized</param>
    public virtual void InitializeHeroRankingScreen(HeroRankingScreenViewModel viewModel)
    {
        // Routes the raid, arena and switch commands to their handlers; this replaces any earlier
        // Action.
        viewModel.LoadRaid.Action = new System.Action<LoadRaidCommand>(LoadRaidHandler);
        viewModel.LoadArena.Action = new System.Action<LoadArenaCommand>(LoadArenaHandler);
        viewModel.SwitchRanking.Action = new System.Action<SwitchRankingCommand>(SwitchRankingHandler);
    }

    public virtual void LoadRaid(HeroRankingScreenViewModel viewModel)
    {
    }

    public virtual void LoadArena(HeroRankingScreenViewModel viewModel)
    {
    }

    public virtual void SwitchRanking(HeroRankingScreenViewModel viewModel)
    {
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroRankingScreenViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroRankingScreenViewModel</param>
    public virtual void LoadRaidHandler(LoadRaidCommand command)
    {
        // The "as" cast passes null when Sender is of another type; the overridable methods
        // receive that null.
        LoadRaid(command.Sender as HeroRankingScreenViewModel);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroRankingScreenViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroRankingScreenViewModel</param>
    public virtual void LoadArenaHandler(LoadArenaCommand command)
    {
        LoadArena(command.Sender as HeroRankingScreenViewModel);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroRankingScreenViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroRankingScreenViewModel</param>
    public virtual void SwitchRankingHandler(SwitchRankingCommand command)
    {
        SwitchRanking(command.Sender as HeroRankingScreenViewModel);
    }
}
