/*
 * Controller for HeroBattleDeckPrepareViewModel that routes the view model's five commands to
 * overridable methods. Initialize runs the base setup, casts the view model and sets each
 * command's Action to a handler here. Each handler casts command.Sender back to
 * HeroBattleDeckPrepareViewModel and forwards only that view model, with no argument, to a virtual
 * method. Those methods are all empty, so a subclass decides what loading, refreshing the leader
 * skill text, help, starting the battle and load completion actually do.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

public class HeroBattleDeckPrepareControllerBase : Controller
{
    
    public HeroBattleDeckPrepareControllerBase()
    {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The direct cast throws for any other view model type after base.Initialize has already
        // run, so no command is wired in that case.
        InitializeHeroBattleDeckPrepare((HeroBattleDeckPrepareViewModel)viewModel);
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Creates a fresh view model whose identifier is an empty string.
        return new HeroBattleDeckPrepareViewModel(string.Empty);
    }
    
    /// <summary>
    /// Maps the five commands one-to-one to their handlers, keeping the command's spelling
    /// RefeshLeaderSkillDescription as it stands.
    /// </summary>
    public virtual void InitializeHeroBattleDeckPrepare(HeroBattleDeckPrepareViewModel viewModel)
    {
        // Subscribe to the HeroBattleDeckPrepareViewModel's LoadBattlePrepare command
        viewModel.LoadBattlePrepare.Action = LoadBattlePrepareHandler;
        // Subscribe to the HeroBattleDeckPrepareViewModel's RefeshLeaderSkillDescription command
        viewModel.RefeshLeaderSkillDescription.Action = RefeshLeaderSkillDescriptionHandler;
        // Subscribe to the HeroBattleDeckPrepareViewModel's HelpBattlePrepare command
        viewModel.HelpBattlePrepare.Action = HelpBattlePrepareHandler;
        // Subscribe to the HeroBattleDeckPrepareViewModel's StartBattle command
        viewModel.StartBattle.Action = StartBattleHandler;
        // Subscribe to the HeroBattleDeckPrepareViewModel's LoadBattlePrepareDone command
        viewModel.LoadBattlePrepareDone.Action = LoadBattlePrepareDoneHandler;
    }
    
    
    public virtual void LoadBattlePrepare(HeroBattleDeckPrepareViewModel viewModel)
    {
    }

    public virtual void RefeshLeaderSkillDescription(HeroBattleDeckPrepareViewModel viewModel)
    {
    }
    
    public virtual void HelpBattlePrepare(HeroBattleDeckPrepareViewModel viewModel)
    {
    }
    
    public virtual void StartBattle(HeroBattleDeckPrepareViewModel viewModel)
    {
    }
    
    public virtual void LoadBattlePrepareDone(HeroBattleDeckPrepareViewModel viewModel)
    {
    }
    //Event Handlers
    public virtual void LoadBattlePrepareHandler(LoadBattlePrepareCommand command)
    {
        // The as cast yields null for a sender of another type, so overrides of these methods may
        // see null.
        this.LoadBattlePrepare(command.Sender as HeroBattleDeckPrepareViewModel);
    }
    public virtual void RefeshLeaderSkillDescriptionHandler(RefeshLeaderSkillDescriptionCommand command)
    {
        this.RefeshLeaderSkillDescription(command.Sender as HeroBattleDeckPrepareViewModel);
    }
    public virtual void HelpBattlePrepareHandler(HelpBattlePrepareCommand command)
    {
        this.HelpBattlePrepare(command.Sender as HeroBattleDeckPrepareViewModel);
    }
    public virtual void StartBattleHandler(StartBattleCommand command)
    {
        // StartBattle receives only the view model. Anything the battle needs must already be on
        // it, because the command carries no argument here.
        this.StartBattle(command.Sender as HeroBattleDeckPrepareViewModel);
    }
    public virtual void LoadBattlePrepareDoneHandler(LoadBattlePrepareDoneCommand command)
    {
        this.LoadBattlePrepareDone(command.Sender as HeroBattleDeckPrepareViewModel);
    }
}
