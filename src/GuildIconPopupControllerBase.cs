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
/// Binds each of the icon popup's five command slots to a handler that forwards to an empty virtual
/// method, so behaviour comes only from subclass overrides.
/// </summary>
public class GuildIconPopupControllerBase : uFrame.MVVM.Controller {
		
		
		public GuildIconPopupControllerBase () {
		}
		
		/// <summary>
		/// The framework's base setup runs before the wiring, and the direct cast throws
		/// InvalidCastException for any other view-model type.
		/// </summary>
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			InitializeGuildIconPopup(((GuildIconPopupViewModel)(viewModel)));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			// Gives the framework a blank view model, constructed with an empty string argument.
			return new GuildIconPopupViewModel(string.Empty);
		}
		
		public virtual void InitializeGuildIconPopup(GuildIconPopupViewModel viewModel) {
			// Plain assignment replaces whatever delegate the slot held, so an override that
			// reassigns a slot after calling base wins.
			viewModel.HidePopUp.Action = new System.Action<HidePopUpCommand>(this.HidePopUpHandler);
			viewModel.OnOk.Action = new System.Action<OnOkCommand>(this.OnOkHandler);
			viewModel.UpdateCurrentIcon.Action = new System.Action<UpdateCurrentIconCommand>(this.UpdateCurrentIconHandler);
			viewModel.OnCancel.Action = new System.Action<OnCancelCommand>(this.OnCancelHandler);
			viewModel.UpdateUi.Action = new System.Action<UpdateUiCommand>(this.UpdateUiHandler);
		}
		
		public virtual void HidePopUp(GuildIconPopupViewModel viewModel) {
		}
		
		public virtual void OnOk(GuildIconPopupViewModel viewModel) {
		}
		
		public virtual void UpdateCurrentIcon(GuildIconPopupViewModel viewModel) {
		}
		
		public virtual void OnCancel(GuildIconPopupViewModel viewModel) {
		}
		
		public virtual void UpdateUi(GuildIconPopupViewModel viewModel) {
		}
		
		public virtual void HidePopUpHandler(HidePopUpCommand command) {
			// The as cast yields null for a sender of another type, and HidePopUp then receives
			// null.
			HidePopUp(command.Sender as GuildIconPopupViewModel);
		}
		
		public virtual void OnOkHandler(OnOkCommand command) {
			OnOk(command.Sender as GuildIconPopupViewModel);
		}
		
		public virtual void UpdateCurrentIconHandler(UpdateCurrentIconCommand command) {
			UpdateCurrentIcon(command.Sender as GuildIconPopupViewModel);
		}
		
		public virtual void OnCancelHandler(OnCancelCommand command) {
			OnCancel(command.Sender as GuildIconPopupViewModel);
		}
		
		public virtual void UpdateUiHandler(UpdateUiCommand command) {
			// An override of this handler that does not call UpdateUi skips the typed method and
			// its overrides.
			UpdateUi(command.Sender as GuildIconPopupViewModel);
		}
}
