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
/// Wires the guild info popup's three commands, Close, LoadListMember and Join, to handlers that
/// call empty virtual methods for subclasses to fill.
/// </summary>
public class GuildInfoPopupControllerBase : uFrame.MVVM.Controller {
		
		
		public GuildInfoPopupControllerBase () {
		}
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// The cast throws on a mismatched view model; base setup runs first, then the command
			// slots are bound.
			InitializeGuildInfoPopup(((GuildInfoPopupViewModel)(viewModel)));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new GuildInfoPopupViewModel(string.Empty);
		}
		
		public virtual void InitializeGuildInfoPopup(GuildInfoPopupViewModel viewModel) {
			// CloseCommand and JoinCommand are also wired by other controllers; each view model's
			// own slot decides which controller receives the command.
			viewModel.Close.Action = new System.Action<CloseCommand>(this.CloseHandler);
			viewModel.LoadListMember.Action = new System.Action<LoadListMemberCommand>(this.LoadListMemberHandler);
			viewModel.Join.Action = new System.Action<JoinCommand>(this.JoinHandler);
		}
		
		/// <summary>
		/// Empty in the base, so Close does nothing unless overridden.
		/// </summary>
		public virtual void Close(GuildInfoPopupViewModel viewModel) {
		}
		
		public virtual void LoadListMember(GuildInfoPopupViewModel viewModel) {
		}
		
		public virtual void Join(GuildInfoPopupViewModel viewModel) {
		}
		
		public virtual void CloseHandler(CloseCommand command) {
			// A sender of another type arrives as null, because the cast uses as.
			Close(command.Sender as GuildInfoPopupViewModel);
		}
		
		public virtual void LoadListMemberHandler(LoadListMemberCommand command) {
			LoadListMember(command.Sender as GuildInfoPopupViewModel);
		}
		
		public virtual void JoinHandler(JoinCommand command) {
			Join(command.Sender as GuildInfoPopupViewModel);
		}
}
