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
/// Wires eight member-row commands to handlers; every handler forwards the command's sender, cast
/// with as, to a matching virtual method whose base body is empty.
/// </summary>
public class GuildMemberRowControllerBase : uFrame.MVVM.Controller {
		
		
		public GuildMemberRowControllerBase () {
		}
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// base.Initialize runs before the wiring, and the cast throws if the view model is not
			// a GuildMemberRowViewModel.
			InitializeGuildMemberRow(((GuildMemberRowViewModel)(viewModel)));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new GuildMemberRowViewModel(string.Empty);
		}
		
		public virtual void InitializeGuildMemberRow(GuildMemberRowViewModel viewModel) {
			// The eight assignments touch distinct slots, so their order has no effect; each
			// replaces any earlier delegate in its slot.
			viewModel.Kick.Action = new System.Action<KickCommand>(this.KickHandler);
			viewModel.GoHome.Action = new System.Action<GoHomeCommand>(this.GoHomeHandler);
			viewModel.SubAppointment.Action = new System.Action<SubAppointmentCommand>(this.SubAppointmentHandler);
			viewModel.Refuse.Action = new System.Action<RefuseCommand>(this.RefuseHandler);
			// CheckInCommand is also wired by the guild screen controller; this row's own CheckIn
			// slot routes it here.
			viewModel.CheckIn.Action = new System.Action<CheckInCommand>(this.CheckInHandler);
			viewModel.SubDismissal.Action = new System.Action<SubDismissalCommand>(this.SubDismissalHandler);
			viewModel.Accept.Action = new System.Action<AcceptCommand>(this.AcceptHandler);
			viewModel.Delegate.Action = new System.Action<DelegateCommand>(this.DelegateHandler);
		}
		
		/// <summary>
		/// Like the other seven actions, Kick does nothing in the base; behaviour comes only from
		/// an override.
		/// </summary>
		public virtual void Kick(GuildMemberRowViewModel viewModel) {
		}
		
		public virtual void GoHome(GuildMemberRowViewModel viewModel) {
		}
		
		public virtual void SubAppointment(GuildMemberRowViewModel viewModel) {
		}
		
		public virtual void Refuse(GuildMemberRowViewModel viewModel) {
		}
		
		public virtual void CheckIn(GuildMemberRowViewModel viewModel) {
		}
		
		public virtual void SubDismissal(GuildMemberRowViewModel viewModel) {
		}
		
		/// <summary>
		/// Accept and Refuse are separate commands with separate empty methods; the base keeps no
		/// shared state between them.
		/// </summary>
		public virtual void Accept(GuildMemberRowViewModel viewModel) {
		}
		
		public virtual void Delegate(GuildMemberRowViewModel viewModel) {
		}
		
		public virtual void KickHandler(KickCommand command) {
			// A sender of another view-model type becomes null here, so overrides can receive a
			// null argument.
			Kick(command.Sender as GuildMemberRowViewModel);
		}
		
		public virtual void GoHomeHandler(GoHomeCommand command) {
			GoHome(command.Sender as GuildMemberRowViewModel);
		}
		
		public virtual void SubAppointmentHandler(SubAppointmentCommand command) {
			SubAppointment(command.Sender as GuildMemberRowViewModel);
		}
		
		public virtual void RefuseHandler(RefuseCommand command) {
			Refuse(command.Sender as GuildMemberRowViewModel);
		}
		
		public virtual void CheckInHandler(CheckInCommand command) {
			CheckIn(command.Sender as GuildMemberRowViewModel);
		}
		
		public virtual void SubDismissalHandler(SubDismissalCommand command) {
			SubDismissal(command.Sender as GuildMemberRowViewModel);
		}
		
		public virtual void AcceptHandler(AcceptCommand command) {
			Accept(command.Sender as GuildMemberRowViewModel);
		}
		
		public virtual void DelegateHandler(DelegateCommand command) {
			// An override of this handler that does not call Delegate bypasses the typed method.
			Delegate(command.Sender as GuildMemberRowViewModel);
		}
}
