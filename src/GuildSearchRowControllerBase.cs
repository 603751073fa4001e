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
/// Wires each guild search row's Cancel, Join and ShowInfo commands to handlers that forward the
/// sending row view model to empty virtual methods.
/// </summary>
public class GuildSearchRowControllerBase : uFrame.MVVM.Controller {
		
		
		public GuildSearchRowControllerBase () {
		}
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// Runs base setup, then wires; the direct cast throws for any other view-model type.
			InitializeGuildSearchRow(((GuildSearchRowViewModel)(viewModel)));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new GuildSearchRowViewModel(string.Empty);
		}
		
		public virtual void InitializeGuildSearchRow(GuildSearchRowViewModel viewModel) {
			viewModel.Cancel.Action = new System.Action<CancelCommand>(this.CancelHandler);
			// JoinCommand is also bound by the info popup controller; the row's own Join slot
			// routes this one here.
			viewModel.Join.Action = new System.Action<JoinCommand>(this.JoinHandler);
			viewModel.ShowInfo.Action = new System.Action<ShowInfoCommand>(this.ShowInfoHandler);
		}
		
		public virtual void Cancel(GuildSearchRowViewModel viewModel) {
		}
		
		/// <summary>
		/// Join and Cancel share no state in the base; each does nothing until overridden.
		/// </summary>
		public virtual void Join(GuildSearchRowViewModel viewModel) {
		}
		
		public virtual void ShowInfo(GuildSearchRowViewModel viewModel) {
		}
		
		public virtual void CancelHandler(CancelCommand command) {
			// The as cast hands Cancel null when the sender is not a GuildSearchRowViewModel.
			Cancel(command.Sender as GuildSearchRowViewModel);
		}
		
		public virtual void JoinHandler(JoinCommand command) {
			Join(command.Sender as GuildSearchRowViewModel);
		}
		
		public virtual void ShowInfoHandler(ShowInfoCommand command) {
			ShowInfo(command.Sender as GuildSearchRowViewModel);
		}
}
