/*
 * Binds the top popup's seven commands to controller methods and defines empty virtual hooks for
 * subclasses. Each Handler casts the command's Sender to CastleRushTopPopupViewModel and calls its
 * hook. InitPopupCommon also receives the command itself, so overrides can read its data.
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

public  class CastleRushTopPopupControllerBase  : uFrame.MVVM.Controller {

	
	/// <summary>
	/// Initialize casts the view model and binds its commands; a view model of another type makes
	/// the cast throw.
	/// </summary>
	public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel){
		base.Initialize(viewModel);
		InitializeCastleRushTopPopup(((CastleRushTopPopupViewModel)(viewModel)));
		
	}
	
	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
	  return new CastleRushTopPopupViewModel(string.Empty);
	}
	
	/// <summary>
	/// Overrides must call this base first, since this is the only place the commands' Action
	/// delegates are assigned.
	/// </summary>
	public virtual void InitializeCastleRushTopPopup(CastleRushTopPopupViewModel viewModel){
		viewModel.MoveIn.Action = MoveInHandler;
		viewModel.Cancel.Action = CancelHandler;
		viewModel.Callback.Action = CallbackHandler;
		viewModel.Close.Action = CloseHandler;
		viewModel.OpenCastleRush.Action = OpenCastleRushHandler;
		viewModel.InitPopupCommon.Action = InitPopupCommonHandler;
		viewModel.MoveOut.Action = MoveOutHandler;
		
	}
	
	/// <summary>
	/// Each hook below is empty, so a command whose hook is not overridden has no effect.
	/// </summary>
	public virtual void MoveIn(CastleRushTopPopupViewModel viewModel){ 
	    
	}
			public virtual void Cancel(CastleRushTopPopupViewModel viewModel){ 
	    
	}
			public virtual void Callback(CastleRushTopPopupViewModel viewModel){ 
	    
	}
			public virtual void Close(CastleRushTopPopupViewModel viewModel){ 
	    
	}
			public virtual void OpenCastleRush(CastleRushTopPopupViewModel viewModel){ 
	    
	}
			public virtual void MoveOut(CastleRushTopPopupViewModel viewModel){ 
	    
	}
		
	public virtual void MoveInHandler(MoveInCommand command)
	{
	    MoveIn(command.Sender as CastleRushTopPopupViewModel);
	}
	public virtual void CancelHandler(CancelCommand command)
	{
	    Cancel(command.Sender as CastleRushTopPopupViewModel);
	}
	public virtual void CallbackHandler(CallbackCommand command)
	{
	    this.Callback(command.Sender as CastleRushTopPopupViewModel);
	}
	public virtual void CloseHandler(CloseCommand command)
	{
	    Close(command.Sender as CastleRushTopPopupViewModel);
	}
	public virtual void OpenCastleRushHandler(OpenCastleRushCommand command)
	{
	    OpenCastleRush(command.Sender as CastleRushTopPopupViewModel);
	}
	public virtual void InitPopupCommonHandler(InitPopupCommonCommand command)
	{
	    // Unlike the other handlers, this one forwards the whole command as arg along with the
	    // sender view model.
	    InitPopupCommon(command.Sender as CastleRushTopPopupViewModel, command);
	}
	public virtual void MoveOutHandler(MoveOutCommand command)
	{
	    MoveOut(command.Sender as CastleRushTopPopupViewModel);
	}
	
	/// <summary>
	/// Empty by default; the subclass uses it to create HeroAnim on the first init.
	/// </summary>
	public virtual void InitPopupCommon (CastleRushTopPopupViewModel viewModel, InitPopupCommonCommand arg){ 
	    
	}
}
