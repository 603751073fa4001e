/*
 * Routes the adventure dungeon screen's commands to controller methods that subclasses can
 * override. Initialize binds each of the view model's eleven commands to a handler. Each handler
 * takes the sending view model, plus any argument, from the command and calls a same-named virtual
 * method that does nothing here. The behaviour lives in subclasses, and Initialize must run on a
 * view model before its commands have any effect.
 */
using System;
using UnityEngine;


public class AdventureDungeonControllerBase : uFrame.MVVM.Controller
{
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // The base setup runs before the commands are bound. The direct cast throws
        // InvalidCastException when the view model is of another type, so this controller only
        // accepts AdventureDungeonViewModel.
        base.Initialize(viewModel);
        this.InitializeAdventureDungeon(((AdventureDungeonViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Gives the framework a new view model of the type this controller expects.
        return new AdventureDungeonViewModel(string.Empty);
    }
    
    public virtual void InitializeAdventureDungeon(AdventureDungeonViewModel viewModel)
    {
        // Each assignment replaces whatever delegate the command held, so a subclass that
        // overrides this method without calling base leaves these commands unbound. Three of them
        // carry an argument: scroll, setup and difficulty choice.
        viewModel.ScrollDungeonToIndex.Action = new System.Action<ScrollDungeonToIndexCommand>(this.ScrollDungeonToIndexHandler);
        viewModel.BuyX2Event.Action = new System.Action<BuyX2EventCommand>(this.BuyX2EventHandler);
        viewModel.SetupAdventureDungeon.Action = new System.Action<SetupAdventureDungeonCommand>(this.SetupAdventureDungeonHandler);
        viewModel.RefreshDungeonOrder.Action = new System.Action<RefreshDungeonOrderCommand>(this.RefreshDungeonOrderHandler);
        viewModel.LoadDataDungeons.Action = new System.Action<LoadDataDungeonsCommand>(this.LoadDataDungeonsHandler);
        viewModel.LoadDungeonsDone.Action = new System.Action<LoadDungeonsDoneCommand>(this.LoadDungeonsDoneHandler);
        viewModel.GoToDungeon.Action = new System.Action<GoToDungeonCommand>(this.GoToDungeonHandler);
        viewModel.ChooseDungeonRewardType.Action = new System.Action<ChooseDungeonRewardTypeCommand>(this.ChooseDungeonRewardTypeHandler);
        viewModel.OpenDifficultyType.Action = new System.Action<OpenDifficultyTypeCommand>(this.OpenDifficultyTypeHandler);
        viewModel.ChooseDificultyType.Action = new System.Action<ChooseDificultyTypeCommand>(this.ChooseDificultyTypeHandler);
        viewModel.LoadDungeonDetail.Action = new System.Action<LoadDungeonDetailCommand>(this.LoadDungeonDetailHandler);
    }
    
    /// <summary>
    /// Empty hook: executing the matching command has no effect until a subclass overrides it.
    /// </summary>
    public virtual void BuyX2Event(AdventureDungeonViewModel viewModel)
    {
    }
    
    public virtual void RefreshDungeonOrder(AdventureDungeonViewModel viewModel)
    {
    }
    
    public virtual void LoadDataDungeons(AdventureDungeonViewModel viewModel)
    {
    }
    
    public virtual void LoadDungeonsDone(AdventureDungeonViewModel viewModel)
    {
    }
    
    public virtual void GoToDungeon(AdventureDungeonViewModel viewModel)
    {
    }
    
    public virtual void ChooseDungeonRewardType(AdventureDungeonViewModel viewModel)
    {
    }
    
    public virtual void OpenDifficultyType(AdventureDungeonViewModel viewModel)
    {
    }
    
    public virtual void LoadDungeonDetail(AdventureDungeonViewModel viewModel)
    {
    }
    
    public virtual void ScrollDungeonToIndexHandler(ScrollDungeonToIndexCommand command)
    {
        // The as cast yields null instead of throwing when the sender is not an
        // AdventureDungeonViewModel, so overrides may receive a null view model. The float
        // argument is passed through unchanged.
        this.ScrollDungeonToIndex(command.Sender as AdventureDungeonViewModel, command.Argument);
    }
    
    public virtual void BuyX2EventHandler(BuyX2EventCommand command)
    {
        this.BuyX2Event(command.Sender as AdventureDungeonViewModel);
    }
    
    public virtual void SetupAdventureDungeonHandler(SetupAdventureDungeonCommand command)
    {
        this.SetupAdventureDungeon(command.Sender as AdventureDungeonViewModel, command.Argument);
    }
    
    public virtual void RefreshDungeonOrderHandler(RefreshDungeonOrderCommand command)
    {
        this.RefreshDungeonOrder(command.Sender as AdventureDungeonViewModel);
    }
    
    public virtual void LoadDataDungeonsHandler(LoadDataDungeonsCommand command)
    {
        this.LoadDataDungeons(command.Sender as AdventureDungeonViewModel);
    }
    
    public virtual void LoadDungeonsDoneHandler(LoadDungeonsDoneCommand command)
    {
        this.LoadDungeonsDone(command.Sender as AdventureDungeonViewModel);
    }
    
    public virtual void GoToDungeonHandler(GoToDungeonCommand command)
    {
        this.GoToDungeon(command.Sender as AdventureDungeonViewModel);
    }
    
    public virtual void ChooseDungeonRewardTypeHandler(ChooseDungeonRewardTypeCommand command)
    {
        this.ChooseDungeonRewardType(command.Sender as AdventureDungeonViewModel);
    }
    
    public virtual void OpenDifficultyTypeHandler(OpenDifficultyTypeCommand command)
    {
        this.OpenDifficultyType(command.Sender as AdventureDungeonViewModel);
    }
    
    public virtual void ChooseDificultyTypeHandler(ChooseDificultyTypeCommand command)
    {
        // The DifficultyType carried by the command is forwarded as the second parameter.
        this.ChooseDificultyType(command.Sender as AdventureDungeonViewModel, command.Argument);
    }
    
    public virtual void LoadDungeonDetailHandler(LoadDungeonDetailCommand command)
    {
        this.LoadDungeonDetail(command.Sender as AdventureDungeonViewModel);
    }
    
    /// <summary>
    /// Receives the float from ScrollDungeonToIndexCommand and is empty until overridden.
    /// </summary>
    public virtual void ScrollDungeonToIndex(AdventureDungeonViewModel viewModel, float arg)
    {
    }
    
    /// <summary>
    /// Receives the ObjectParam carried by SetupAdventureDungeonCommand and is empty until
    /// overridden.
    /// </summary>
    public virtual void SetupAdventureDungeon(AdventureDungeonViewModel viewModel, ObjectParam arg)
    {
    }
    
    public virtual void ChooseDificultyType(AdventureDungeonViewModel viewModel, DifficultyType arg)
    {
    }
}
