/*
 * Connects the reward info popup's three commands, LoadListReward, Close and OnShow, to controller
 * methods. Initialization sets each command's action to a handler. Each handler casts the sender
 * to the popup view model and forwards it to a virtual method whose body is empty until a subclass
 * overrides it.
 */
using UnityEngine;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using UniRx;


 	public class CastleRushRewardInfoPopupControllerBase : uFrame.MVVM.Controller {
		
		public CastleRushRewardInfoPopupControllerBase()
		{

		}
		
		public override void Initialize(ViewModel viewModel)
		{
			
			base.Initialize(viewModel);
			this.InitializeCastleRushRewardInfoPopup(viewModel as CastleRushRewardInfoPopupViewModel);
		}
		
		
		/// <summary>
		/// Used by the factory for creating an empty viewmodel and injecting it
		/// </summary>
		/// <returns></returns>
		public override ViewModel CreateEmpty()
		{
			return new CastleRushRewardInfoPopupViewModel(String.Empty);
		}


public virtual void InitializeCastleRushRewardInfoPopup(CastleRushRewardInfoPopupViewModel viewModel)
{
	// These handlers are attached after base.Initialize has run. An override that does not call
	// this base method leaves the three commands without them.
	viewModel.LoadListReward.Action = LoadListRewardHandler;
	viewModel.Close.Action = CloseHandler;
	viewModel.OnShow.Action = OnShowHandler;
}

public virtual void LoadListReward(CastleRushRewardInfoPopupViewModel viewModel)
{

}

public virtual void Close(CastleRushRewardInfoPopupViewModel viewModel)
{

}

public virtual void OnShow(CastleRushRewardInfoPopupViewModel viewModel)
{

}

public virtual void LoadListRewardHandler(LoadListRewardCommand command)
{
	// LoadListReward receives null when the sender is another view model type.
	LoadListReward(command.Sender as CastleRushRewardInfoPopupViewModel);
}

public virtual void CloseHandler(CloseCommand command)
{
	Close(command.Sender as CastleRushRewardInfoPopupViewModel);
}

public virtual void OnShowHandler(OnShowCommand command)
{
	OnShow(command.Sender as CastleRushRewardInfoPopupViewModel);
}
		
	}
