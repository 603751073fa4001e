/*
 * Routes each command on the castle rush screen view model to a virtual method that subclasses
 * override. InitializeCastleRushScreen assigns a Handler to each command's Action. Each Handler
 * casts the command's Sender back to CastleRushScreenViewModel and calls the matching empty
 * virtual method, and CastleRushScreenController overrides those methods to supply the behavior.
 * Initialize runs this binding for the view model it receives.
 */
using com.lanbeto.aya2.flatbuffers.common;
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

public  class CastleRushScreenControllerBase  : uFrame.MVVM.Controller {

	
	/// <summary>
	/// The cast throws InvalidCastException if the view model is not a CastleRushScreenViewModel.
	/// </summary>
	public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel){
		base.Initialize(viewModel);
		InitializeCastleRushScreen(((CastleRushScreenViewModel)(viewModel)));
		
	}
	
	/// <summary>
	/// Returns a new screen view model built with string.Empty as its constructor argument.
	/// </summary>
	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
	  return new CastleRushScreenViewModel(string.Empty);
	}
	
	/// <summary>
	/// Overrides must call this base so that the twelve command bindings exist; without them the
	/// commands would not reach the virtual methods.
	/// </summary>
	public virtual void InitializeCastleRushScreen(CastleRushScreenViewModel viewModel){
		viewModel.StartBattle.Action = StartBattleHandler;
		viewModel.OnShow.Action = OnShowHandler;
		viewModel.LoadListGuildRankLastWeek.Action = LoadListGuildRankLastWeekHandler;
		viewModel.ChangeDifficulty.Action = ChangeDifficultyHandler;
		viewModel.OpenSevenKnightPoint.Action = OpenSevenKnightPointHandler;
		viewModel.OpenExchange.Action = OpenExchangeHandler;
		viewModel.LoadListGuildRank.Action = LoadListGuildRankHandler;
		viewModel.ChangeBattleType.Action = ChangeBattleTypeHandler;
		viewModel.ReceiveReward.Action = ReceiveRewardHandler;
		viewModel.OpenRankInfo.Action = OpenRankInfoHandler;
		viewModel.OpenGuild.Action = OpenGuildHandler;
		viewModel.ReloadInfo.Action = ReloadInfoHandler;
		
	}
	
	/// <summary>
	/// Each virtual hook below is empty, so a command whose hook is not overridden does nothing.
	/// </summary>
	public virtual void StartBattle(CastleRushScreenViewModel viewModel){ 
	    
	}
			public virtual void OnShow(CastleRushScreenViewModel viewModel){ 
	    
	}
			public virtual void LoadListGuildRankLastWeek(CastleRushScreenViewModel viewModel){ 
	    
	}
			public virtual void OpenSevenKnightPoint(CastleRushScreenViewModel viewModel){ 
	    
	}
			public virtual void OpenExchange(CastleRushScreenViewModel viewModel){ 
	    
	}
			public virtual void LoadListGuildRank(CastleRushScreenViewModel viewModel){ 
	    
	}
			public virtual void ChangeBattleType(CastleRushScreenViewModel viewModel){ 
	    
	}
			public virtual void ReceiveReward(CastleRushScreenViewModel viewModel){ 
	    
	}
			public virtual void OpenRankInfo(CastleRushScreenViewModel viewModel){ 
	    
	}
			public virtual void OpenGuild(CastleRushScreenViewModel viewModel){ 
	    
	}
			public virtual void ReloadInfo(CastleRushScreenViewModel viewModel){ 
	    
	}
		
	public virtual void StartBattleHandler(StartBattleCommand command)
	{
	    // The as cast yields null when Sender is not a CastleRushScreenViewModel; every handler
	    // below uses the same cast.
	    StartBattle(command.Sender as CastleRushScreenViewModel);
	}
	public virtual void OnShowHandler(OnShowCommand command)
	{
	    OnShow(command.Sender as CastleRushScreenViewModel);
	}
	public virtual void LoadListGuildRankLastWeekHandler(LoadListGuildRankLastWeekCommand command)
	{
	    LoadListGuildRankLastWeek(command.Sender as CastleRushScreenViewModel);
	}
	public virtual void ChangeDifficultyHandler(ChangeDifficultyCommand command)
	{
	    // This is the only command here that carries a value: its Argument is the chosen
	    // CastleRushDifficulty, passed on as the second parameter.
	    ChangeDifficulty(command.Sender as CastleRushScreenViewModel, command.Argument);
	}
	public virtual void OpenSevenKnightPointHandler(OpenSevenKnightPointCommand command)
	{
	    OpenSevenKnightPoint(command.Sender as CastleRushScreenViewModel);
	}
	public virtual void OpenExchangeHandler(OpenExchangeCommand command)
	{
	    OpenExchange(command.Sender as CastleRushScreenViewModel);
	}
	public virtual void LoadListGuildRankHandler(LoadListGuildRankCommand command)
	{
	    LoadListGuildRank(command.Sender as CastleRushScreenViewModel);
	}
	public virtual void ChangeBattleTypeHandler(ChangeBattleTypeCommand command)
	{
	    ChangeBattleType(command.Sender as CastleRushScreenViewModel);
	}
	public virtual void ReceiveRewardHandler(ReceiveRewardCommand command)
	{
	    ReceiveReward(command.Sender as CastleRushScreenViewModel);
	}
	public virtual void OpenRankInfoHandler(OpenRankInfoCommand command)
	{
	    OpenRankInfo(command.Sender as CastleRushScreenViewModel);
	}
	public virtual void OpenGuildHandler(OpenGuildCommand command)
	{
	    OpenGuild(command.Sender as CastleRushScreenViewModel);
	}
	public virtual void ReloadInfoHandler(ReloadInfoCommand command)
	{
	    ReloadInfo(command.Sender as CastleRushScreenViewModel);
	}
	
	/// <summary>
	/// Receives the difficulty from ChangeDifficultyCommand's Argument; CastleRushScreenController
	/// overrides it to send the change request.
	/// </summary>
	public virtual void ChangeDifficulty (CastleRushScreenViewModel viewModel, CastleRushDifficulty arg){ 
	    
	}
}
