using UnityEngine;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using UniRx;


 	/// <summary>
 	/// Generated base for the rank score controller, with no commands.
 	/// </summary>
 	public class CastleRushRankScoreControllerBase : uFrame.MVVM.Controller {
		
		public CastleRushRankScoreControllerBase()
		{

		}
		
		public override void Initialize(ViewModel viewModel)
		{
			
			base.Initialize(viewModel);
			this.InitializeCastleRushRankScore(viewModel as CastleRushRankScoreViewModel);
		}
		
		
		/// <summary>
		/// Used by the factory for creating an empty viewmodel and injecting it
		/// </summary>
		/// <returns></returns>
		public override ViewModel CreateEmpty()
		{
			return new CastleRushRankScoreViewModel(String.Empty);
		}


public virtual void InitializeCastleRushRankScore(CastleRushRankScoreViewModel viewModel)
{

}

		
	}
