/*
 * Routes the seven commands of the rank info popup view model to controller methods.
 * Initialization assigns each command's Action to its matching handler. When a command fires, the
 * handler casts the command's Sender to the popup view model and passes it to a virtual method.
 * Each of those methods has an empty body here, so the real work lives in a subclass override.
 */
using UnityEngine;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using UniRx;


 	public class CastleRushRankInfoPopupControllerBase : uFrame.MVVM.Controller {
		
		public CastleRushRankInfoPopupControllerBase()
		{

		}
		
		public override void Initialize(ViewModel viewModel)
		{
			
			base.Initialize(viewModel);
			// The base controller is initialized before the handlers are attached. A view model of
			// another type reaches the initializer as null through the as-cast.
			this.InitializeCastleRushRankInfoPopup(viewModel as CastleRushRankInfoPopupViewModel);
		}
		
		
		/// <summary>
		/// Used by the factory for creating an empty viewmodel and injecting it
		/// </summary>
		/// <returns></returns>
		public override ViewModel CreateEmpty()
		{
			return new CastleRushRankInfoPopupViewModel(String.Empty);
		}


public virtual void InitializeCastleRushRankInfoPopup(CastleRushRankInfoPopupViewModel viewModel)
{
	// Each line overwrites the command's Action. An override of this method that skips the base
	// call leaves all seven commands without these handlers.
	viewModel.Test.Action = TestHandler;
	viewModel.LoadRankPointEasy.Action = LoadRankPointEasyHandler;
	viewModel.LoadRewardEasy.Action = LoadRewardEasyHandler;
	viewModel.LoadRewardNormal.Action = LoadRewardNormalHandler;
	viewModel.LoadRankScore.Action = LoadRankScoreHandler;
	viewModel.Close.Action = CloseHandler;
	viewModel.LoadRankPointNormal.Action = LoadRankPointNormalHandler;
}

/// <summary>
/// None of these seven virtual methods does anything here, so a command has no effect until a
/// subclass overrides the matching method.
/// </summary>
public virtual void Test(CastleRushRankInfoPopupViewModel viewModel)
{

}

public virtual void LoadRankPointEasy(CastleRushRankInfoPopupViewModel viewModel)
{

}

public virtual void LoadRewardEasy(CastleRushRankInfoPopupViewModel viewModel)
{

}

public virtual void LoadRewardNormal(CastleRushRankInfoPopupViewModel viewModel)
{

}

public virtual void LoadRankScore(CastleRushRankInfoPopupViewModel viewModel)
{

}

public virtual void Close(CastleRushRankInfoPopupViewModel viewModel)
{

}

public virtual void LoadRankPointNormal(CastleRushRankInfoPopupViewModel viewModel)
{

}

public virtual void TestHandler(TestCommand command)
{
	// The sender is cast with as, so the target method gets null when the sender is not a rank
	// info popup view model. The six handlers below follow the same pattern.
	Test(command.Sender as CastleRushRankInfoPopupViewModel);
}

public virtual void LoadRankPointEasyHandler(LoadRankPointEasyCommand command)
{
	LoadRankPointEasy(command.Sender as CastleRushRankInfoPopupViewModel);
}

public virtual void LoadRewardEasyHandler(LoadRewardEasyCommand command)
{
	LoadRewardEasy(command.Sender as CastleRushRankInfoPopupViewModel);
}

public virtual void LoadRewardNormalHandler(LoadRewardNormalCommand command)
{
	LoadRewardNormal(command.Sender as CastleRushRankInfoPopupViewModel);
}

public virtual void LoadRankScoreHandler(LoadRankScoreCommand command)
{
	LoadRankScore(command.Sender as CastleRushRankInfoPopupViewModel);
}

public virtual void CloseHandler(CloseCommand command)
{
	Close(command.Sender as CastleRushRankInfoPopupViewModel);
}

public virtual void LoadRankPointNormalHandler(LoadRankPointNormalCommand command)
{
	LoadRankPointNormal(command.Sender as CastleRushRankInfoPopupViewModel);
}
		
	}
