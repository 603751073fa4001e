/*
 * Wires the member rank screen's GoHome command to the controller. Initialization sets the
 * command's action to a handler. The handler casts the sender back to the view model and calls
 * GoHome, which has an empty body here until a subclass overrides it.
 */
using UnityEngine;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using UniRx;


 	public class CastleRushMemberRankControllerBase : uFrame.MVVM.Controller {
		
		public CastleRushMemberRankControllerBase()
		{

		}
		
		public override void Initialize(ViewModel viewModel)
		{
			
			base.Initialize(viewModel);
			this.InitializeCastleRushMemberRank(viewModel as CastleRushMemberRankViewModel);
		}
		
		
		/// <summary>
		/// Used by the factory for creating an empty viewmodel and injecting it
		/// </summary>
		/// <returns></returns>
		public override ViewModel CreateEmpty()
		{
			return new CastleRushMemberRankViewModel(String.Empty);
		}


public virtual void InitializeCastleRushMemberRank(CastleRushMemberRankViewModel viewModel)
{
	viewModel.GoHome.Action = GoHomeHandler;
}

public virtual void GoHome(CastleRushMemberRankViewModel viewModel)
{

}

public virtual void GoHomeHandler(GoHomeCommand command)
{
	// The sender is cast with as, so GoHome receives null when the command came from another kind
	// of view model.
	GoHome(command.Sender as CastleRushMemberRankViewModel);
}
		
	}
