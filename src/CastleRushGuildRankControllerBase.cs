using UnityEngine;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using UniRx;


 	/// <summary>
 	/// Generated base for the guild rank controller; subclasses override
 	/// InitializeCastleRushGuildRank.
 	/// </summary>
 	public class CastleRushGuildRankControllerBase : uFrame.MVVM.Controller {
		
		public CastleRushGuildRankControllerBase()
		{

		}
		
		public override void Initialize(ViewModel viewModel)
		{
			
			base.Initialize(viewModel);
			// The cast yields null if a different view model type is passed.
			this.InitializeCastleRushGuildRank(viewModel as CastleRushGuildRankViewModel);
		}
		
		
		/// <summary>
		/// Used by the factory for creating an empty viewmodel and injecting it
		/// </summary>
		/// <returns></returns>
		public override ViewModel CreateEmpty()
		{
			return new CastleRushGuildRankViewModel(String.Empty);
		}


public virtual void InitializeCastleRushGuildRank(CastleRushGuildRankViewModel viewModel)
{

}

		
	}
