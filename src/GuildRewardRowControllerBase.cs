// ReSharper disable ArrangeThisQualifier
// ReSharper disable CheckNamespace
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable RedundantNameQualifier
// ReSharper disable RedundantOverridenMember
// ReSharper disable UseNameofExpression
// TargetFrameworkVersion = 4.5
#pragma warning disable 1591 // Ignore missing XML comment warnings

using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;



/// <summary>
/// Reward rows bind no commands; this controller only casts and creates the view model.
/// </summary>
public class GuildRewardRowControllerBase : uFrame.MVVM.Controller {
		
		
		public GuildRewardRowControllerBase () {
		}
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// Throws InvalidCastException unless the view model is a GuildRewardRowViewModel.
			InitializeGuildRewardRow(((GuildRewardRowViewModel)(viewModel)));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			// Builds a blank row view model with an empty identifier.
			return new GuildRewardRowViewModel(string.Empty);
		}
		
		public virtual void InitializeGuildRewardRow(GuildRewardRowViewModel viewModel) {
		}
}
