using UnityEngine;
using System;
using uFrame.MVVM.ViewModels;
/// <summary>
/// Sell screen controller; it extends the hero box container controller, so hero box binding and
/// clicks come from there.
/// </summary>
public class SellHeroControllerBase : HeroBoxContainerController {
    public SellHeroControllerBase() : 
            base() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Base initialization runs first, so the hero box container setup is in place before the
        // sell commands are wired.
        this.InitializeSellHero(((SellHeroViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new SellHeroViewModel(string.Empty);
    }
    
    public virtual void InitializeSellHero(SellHeroViewModel viewModel) {
        // Every sell screen command is routed to a virtual method below; overriding those methods
        // changes behaviour without rewiring.
        viewModel.ChangeHeroMaterialTab.Action = new System.Action<ChangeHeroMaterialTabCommand>(this.ChangeHeroMaterialTabHandler);
        viewModel.OnReserSellList.Action = new System.Action<OnReserSellListCommand>(this.OnReserSellListHandler);
        viewModel.ChangeHeroTab.Action = new System.Action<ChangeHeroTabCommand>(this.ChangeHeroTabHandler);
        viewModel.ExpandHeroBox.Action = new System.Action<ExpandHeroBoxCommand>(this.ExpandHeroBoxHandler);
        viewModel.OnFilterGoldHero.Action = new System.Action<OnFilterGoldHeroCommand>(this.OnFilterGoldHeroHandler);
        viewModel.OnFilterRarity.Action = new System.Action<OnFilterRarityCommand>(this.OnFilterRarityHandler);
        viewModel.OnSellHero.Action = new System.Action<OnSellHeroCommand>(this.OnSellHeroHandler);
        viewModel.OnAddSellHero.Action = new System.Action<OnAddSellHeroCommand>(this.OnAddSellHeroHandler);
        viewModel.OnRemoveSellHero.Action = new System.Action<OnRemoveSellHeroCommand>(this.OnRemoveSellHeroHandler);
    }
    
    /// <summary>
    /// Publish the OnReserSellList command.
    /// </summary>
    public virtual void OnReserSellList(SellHeroViewModel viewModel) {
    }
    
    /// <summary>
    /// Called with the sender view model only; the command carries no argument for it.
    /// </summary>
    public virtual void OnFilterGoldHero(SellHeroViewModel viewModel) {
    }
    
    /// <summary>
    /// Called with the sender view model only; whatever decides which heroes are sold is read from
    /// the view model.
    /// </summary>
    public virtual void OnSellHero(SellHeroViewModel viewModel) {
    }
    
    /// <summary>
    /// Handle the ChangeHeroMaterialTab command.
    /// </summary>
    public virtual void ChangeHeroMaterialTabHandler(ChangeHeroMaterialTabCommand command) {
        this.ChangeHeroMaterialTab(command.Sender as SellHeroViewModel, command);
    }
    
    /// <summary>
    /// Handle the OnReserSellList command.
    /// </summary>
    public virtual void OnReserSellListHandler(OnReserSellListCommand command) {
        // The sender is cast with "as", so a sender of another type reaches the method as null.
        this.OnReserSellList(command.Sender as SellHeroViewModel);
    }
    
    /// <summary>
    /// Handle the ChangeHeroTab command.
    /// </summary>
    public virtual void ChangeHeroTabHandler(ChangeHeroTabCommand command) {
        this.ChangeHeroTab(command.Sender as SellHeroViewModel, command);
    }
    
    /// <summary>
    /// Handle the ExpandHeroBox command.
    /// </summary>
    public virtual void ExpandHeroBoxHandler(ExpandHeroBoxCommand command) {
        this.ExpandHeroBox(command.Sender as SellHeroViewModel, command);
    }
    
    /// <summary>
    /// Handle the OnFilterGoldHero command.
    /// </summary>
    public virtual void OnFilterGoldHeroHandler(OnFilterGoldHeroCommand command) {
        // A mismatched sender arrives as null, so overrides should handle a null view model.
        this.OnFilterGoldHero(command.Sender as SellHeroViewModel);
    }
    
    /// <summary>
    /// Handle the OnFilterRarity command.
    /// </summary>
    public virtual void OnFilterRarityHandler(OnFilterRarityCommand command) {
        // Only the rarity value from the command is passed on, not the command itself.
        this.OnFilterRarity(command.Sender as SellHeroViewModel, command.Argument);
    }
    
    /// <summary>
    /// Handle the OnSellHero command.
    /// </summary>
    public virtual void OnSellHeroHandler(OnSellHeroCommand command) {
        // A mismatched sender arrives as null, so overrides should handle a null view model.
        this.OnSellHero(command.Sender as SellHeroViewModel);
    }
    
    /// <summary>
    /// Handle the OnAddSellHero command.
    /// </summary>
    public virtual void OnAddSellHeroHandler(OnAddSellHeroCommand command) {
        // The icon to add is taken from the command argument; duplicates are not checked here.
        this.OnAddSellHero(command.Sender as SellHeroViewModel, command.Argument);
    }
    
    /// <summary>
    /// Handle the OnRemoveSellHero command.
    /// </summary>
    public virtual void OnRemoveSellHeroHandler(OnRemoveSellHeroCommand command) {
        // The icon to remove is taken from the command argument.
        this.OnRemoveSellHero(command.Sender as SellHeroViewModel, command.Argument);
    }
    
    /// <summary>
    /// Execute the ChangeHeroMaterialTab command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void ChangeHeroMaterialTab(SellHeroViewModel viewModel, ChangeHeroMaterialTabCommand arg) {
    }
    
    /// <summary>
    /// Execute the ChangeHeroTab command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void ChangeHeroTab(SellHeroViewModel viewModel, ChangeHeroTabCommand arg) {
    }
    
    /// <summary>
    /// Execute the ExpandHeroBox command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void ExpandHeroBox(SellHeroViewModel viewModel, ExpandHeroBoxCommand arg) {
    }
    
    /// <summary>
    /// Execute the OnFilterRarity command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void OnFilterRarity(SellHeroViewModel viewModel, RarityType arg) {
    }
    
    /// <summary>
    /// Execute the OnAddSellHero command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void OnAddSellHero(SellHeroViewModel viewModel, HeroIconViewModel arg) {
    }
    
    /// <summary>
    /// Execute the OnRemoveSellHero command.
    /// </summary>
    /// <param name="viewModel">
    /// The view model.
    /// </param>
    /// <param name="arg">
    /// The argument.
    /// </param>
    public virtual void OnRemoveSellHero(SellHeroViewModel viewModel, HeroIconViewModel arg) {
    }
}
