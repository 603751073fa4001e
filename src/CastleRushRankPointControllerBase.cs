using UnityEngine;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using UniRx;


 	/// <summary>
 	/// Generated base for the rank point controller, with no commands.
 	/// </summary>
 	public class CastleRushRankPointControllerBase : uFrame.MVVM.Controller {
		
		public CastleRushRankPointControllerBase()
		{

		}
		
		public override void Initialize(ViewModel viewModel)
		{
			
			base.Initialize(viewModel);
			this.InitializeCastleRushRankPoint(viewModel as CastleRushRankPointViewModel);
		}
		
		
		/// <summary>
		/// Used by the factory for creating an empty viewmodel and injecting it
		/// </summary>
		/// <returns></returns>
		public override ViewModel CreateEmpty()
		{
			return new CastleRushRankPointViewModel(String.Empty);
		}


public virtual void InitializeCastleRushRankPoint(CastleRushRankPointViewModel viewModel)
{

}

		
	}
