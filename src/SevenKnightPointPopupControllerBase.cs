/*
 * Binds the point popup's Close and Exchange commands to handlers that cast the command sender to
 * SevenKnightPointPopupViewModel and call empty virtual hooks, which the subclass overrides.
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

public  class SevenKnightPointPopupControllerBase  : uFrame.MVVM.Controller {

	
	/// <summary>
	/// The cast here throws if a view model of a different type is passed in.
	/// </summary>
	public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel){
		base.Initialize(viewModel);
		InitializeSevenKnightPointPopup(((SevenKnightPointPopupViewModel)(viewModel)));
		
	}
	
	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
	  return new SevenKnightPointPopupViewModel(string.Empty);
	}
	
	/// <summary>
	/// Overrides call this base so that the Close and Exchange commands are wired; the subclass
	/// adds nothing to it.
	/// </summary>
	public virtual void InitializeSevenKnightPointPopup(SevenKnightPointPopupViewModel viewModel){
		viewModel.Close.Action = CloseHandler;
		viewModel.Exchange.Action = ExchangeHandler;
		
	}
	
	public virtual void Close(SevenKnightPointPopupViewModel viewModel){ 
	    
	}
			public virtual void Exchange(SevenKnightPointPopupViewModel viewModel){ 
	    
	}
		
	public virtual void CloseHandler(CloseCommand command)
	{
	    Close(command.Sender as SevenKnightPointPopupViewModel);
	}
	public virtual void ExchangeHandler(ExchangeCommand command)
	{
	    Exchange(command.Sender as SevenKnightPointPopupViewModel);
	}
	
	
}
