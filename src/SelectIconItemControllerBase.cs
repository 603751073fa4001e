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
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;



/// <summary>
/// Binds the icon item's single OnClick command to a handler that forwards the clicked item's view
/// model to an empty virtual OnClick.
/// </summary>
public class SelectIconItemControllerBase : uFrame.MVVM.Controller {
		
		
		public SelectIconItemControllerBase () {
		}
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// Throws InvalidCastException when given a view model that is not a
			// SelectIconItemViewModel.
			InitializeSelectIconItem(((SelectIconItemViewModel)(viewModel)));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new SelectIconItemViewModel(string.Empty);
		}
		
		public virtual void InitializeSelectIconItem(SelectIconItemViewModel viewModel) {
			viewModel.OnClick.Action = new System.Action<OnClickCommand>(this.OnClickHandler);
		}
		
		/// <summary>
		/// Without an override, clicks do nothing.
		/// </summary>
		public virtual void OnClick(SelectIconItemViewModel viewModel) {
		}
		
		public virtual void OnClickHandler(OnClickCommand command) {
			// Senders of another type arrive as null, and only the sender, not the rest of the
			// command, is passed on.
			OnClick(command.Sender as SelectIconItemViewModel);
		}
}
