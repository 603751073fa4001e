using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;


/// <summary>
/// Base controller for battle review; it routes each review command to a virtual method with an
/// empty body for subclasses to fill.
/// </summary>
public class ReviewBattleControllerBase : uFrame.MVVM.Controller {
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeReviewBattle(((ReviewBattleViewModel)(viewModel)));
    }
    
    /// <summary>
    /// Create an empty viewmodel, helpful for data bindings and creating items inside of collections
    /// </summary>
    /// <returns>Empty view model</returns>
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new ReviewBattleViewModel(string.Empty);
    }
    
    public virtual void InitializeReviewBattle(ReviewBattleViewModel viewModel) {
        // Every review command is bound here in one place; a new command needs a line here and a
        // matching handler pair below.
        viewModel.BattleReloadSkins.Action = this.BattleReloadSkinsHandler;
        viewModel.BattleSelectMonster.Action = this.BattleSelectMonsterHandler;
        viewModel.BattleBackHome.Action = this.BattleBackHomeHandler;
        viewModel.InitBackgroundParallax.Action = this.InitBackgroundParallaxHandler;
        viewModel.PrevWave.Action = this.PrevWaveHandler;
        viewModel.NextWave.Action = this.NextWaveHandler;
        viewModel.BattleToDetail.Action = this.BattleToDetailHandler;
    }

	/// <summary>
	/// BattleReloadSkins Command Handler
	/// </summary>
    public virtual void BattleReloadSkins(ReviewBattleViewModel viewModel) {
    }

	/// <summary>
	/// BattleSelectMonster Command Handler
	/// </summary>
    public virtual void BattleSelectMonster(ReviewBattleViewModel viewModel) {
    }

	/// <summary>
	/// BattleBackHome Command Handler
	/// </summary>
    public virtual void BattleBackHome(ReviewBattleViewModel viewModel) {
    }

	/// <summary>
	/// InitBackgroundParallax Command Handler
	/// </summary>
    public virtual void InitBackgroundParallax(ReviewBattleViewModel viewModel) {
    }

	/// <summary>
	/// PrevWave Command Handler
	/// </summary>
    public virtual void PrevWave(ReviewBattleViewModel viewModel) {
    }

	/// <summary>
	/// NextWave Command Handler
	/// </summary>
    public virtual void NextWave(ReviewBattleViewModel viewModel) {
    }

	/// <summary>
	/// BattleToDetail Command Handler
	/// </summary>
    public virtual void BattleToDetail(ReviewBattleViewModel viewModel) {
    }
    
    public virtual void BattleReloadSkinsHandler(BattleReloadSkinsCommand command) {
        // Invokes the ViewModel Instance Method
        this.BattleReloadSkins((command.Sender as ReviewBattleViewModel));
    }
    
    public virtual void BattleSelectMonsterHandler(BattleSelectMonsterCommand command) {
        // Invokes the ViewModel Instance Method
        this.BattleSelectMonster((command.Sender as ReviewBattleViewModel));
    }
    
    public virtual void BattleBackHomeHandler(BattleBackHomeCommand command) {
        // Invokes the ViewModel Instance Method
        this.BattleBackHome((command.Sender as ReviewBattleViewModel));
    }
    
    public virtual void InitBackgroundParallaxHandler(InitBackgroundParallaxCommand command) {
        // Invokes the ViewModel Instance Method
        this.InitBackgroundParallax((command.Sender as ReviewBattleViewModel));
    }
    
    public virtual void PrevWaveHandler(PrevWaveCommand command) {
        // Invokes the ViewModel Instance Method
        this.PrevWave((command.Sender as ReviewBattleViewModel));
    }
    
    public virtual void NextWaveHandler(NextWaveCommand command) {
        // Invokes the ViewModel Instance Method
        this.NextWave((command.Sender as ReviewBattleViewModel));
    }
    
    public virtual void BattleToDetailHandler(BattleToDetailCommand command) {
        // Invokes the ViewModel Instance Method
        this.BattleToDetail((command.Sender as ReviewBattleViewModel));
    }
}
