/*
 * Wires the close, confirm and hide-popup commands of an UpgradeFormationViewModel to this
 * controller. Initialize casts the model and sets each command's Action to a handler; each handler
 * as-casts the command's Sender to UpgradeFormationViewModel and forwards it to an empty virtual
 * method that a subclass overrides to act.
 */
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
public class UpgradeFormationControllerBase : Controller {
	public UpgradeFormationControllerBase () : 
			base() {
	}
	public override void Initialize (ViewModel viewModel) {
		base.Initialize(viewModel);
		// Runs after base.Initialize; a model of any other type makes the direct cast throw.
		this.InitializeUpgradeFormation(((UpgradeFormationViewModel)(viewModel)));
	}
	public override ViewModel CreateEmpty () {
		return new UpgradeFormationViewModel(string.Empty);
	}
	public virtual void InitializeUpgradeFormation (UpgradeFormationViewModel viewModel) {
		viewModel.CloseUpgradeFormation.Action = new System.Action<CloseUpgradeFormationCommand>(this.CloseUpgradeFormationHandler);
		viewModel.ConfirmUpgradeFormation.Action = new System.Action<ConfirmUpgradeFormationCommand>(this.ConfirmUpgradeFormationHandler);
		viewModel.HidePopUp.Action = new System.Action<HidePopUpCommand>(this.HidePopUpHandler);
	}
	public virtual void CloseUpgradeFormation (UpgradeFormationViewModel viewModel) {
	}
	public virtual void ConfirmUpgradeFormation (UpgradeFormationViewModel viewModel) {
	}
	public virtual void HidePopUp (UpgradeFormationViewModel viewModel) {
	}
	public virtual void CloseUpgradeFormationHandler (CloseUpgradeFormationCommand command) {
		// When Sender is not an UpgradeFormationViewModel the as-cast yields null and
		// CloseUpgradeFormation gets null; the other two handlers behave alike.
		this.CloseUpgradeFormation(command.Sender as UpgradeFormationViewModel);
	}
	public virtual void ConfirmUpgradeFormationHandler (ConfirmUpgradeFormationCommand command) {
		this.ConfirmUpgradeFormation(command.Sender as UpgradeFormationViewModel);
	}
	public virtual void HidePopUpHandler (HidePopUpCommand command) {
		this.HidePopUp(command.Sender as UpgradeFormationViewModel);
	}
}
