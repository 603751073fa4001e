/*
 * Binds the reward row's OpenReward command to the controller and gives subclasses an empty
 * OpenReward hook to override.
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

public  class CastleRushRewardItemControllerBase  : uFrame.MVVM.Controller {

	
	public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel){
		base.Initialize(viewModel);
		InitializeCastleRushRewardItem(((CastleRushRewardItemViewModel)(viewModel)));
		
	}
	
	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
	  return new CastleRushRewardItemViewModel(string.Empty);
	}
	
	public virtual void InitializeCastleRushRewardItem(CastleRushRewardItemViewModel viewModel){
		// Routing goes command, then OpenRewardHandler, then the virtual OpenReward, so an
		// override of OpenReward runs whenever the command fires.
		viewModel.OpenReward.Action = OpenRewardHandler;
		
	}
	
	public virtual void OpenReward(CastleRushRewardItemViewModel viewModel){ 
	    
	}
		
	public virtual void OpenRewardHandler(OpenRewardCommand command)
	{
	    // A sender that is not a CastleRushRewardItemViewModel becomes null through the as cast.
	    OpenReward(command.Sender as CastleRushRewardItemViewModel);
	}
	
	
}
