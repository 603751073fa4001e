/*
 * Connects the upgrade, select and load commands of a FormationViewModel to this controller.
 * Initialize casts the model and sets each command's Action to a handler; each handler takes the
 * command's Sender with an as-cast and passes it to an empty virtual method that a subclass can
 * override to give the command its behaviour.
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
public class FormationControllerBase : Controller {
	public FormationControllerBase () : 
			base() {
	}
	public override void Initialize (ViewModel viewModel) {
		base.Initialize(viewModel);
		// base.Initialize runs first; the direct cast then throws InvalidCastException if the
		// model is not a FormationViewModel.
		this.InitializeFormation(((FormationViewModel)(viewModel)));
	}
	public override ViewModel CreateEmpty () {
		return new FormationViewModel(string.Empty);
	}
	public virtual void InitializeFormation (FormationViewModel viewModel) {
		viewModel.UpgradeFormation.Action = new System.Action<UpgradeFormationCommand>(this.UpgradeFormationHandler);
		viewModel.SelectFormation.Action = new System.Action<SelectFormationCommand>(this.SelectFormationHandler);
		viewModel.LoadFormation.Action = new System.Action<LoadFormationCommand>(this.LoadFormationHandler);
	}
	public virtual void UpgradeFormation (FormationViewModel viewModel) {
	}
	public virtual void SelectFormation (FormationViewModel viewModel) {
	}
	public virtual void LoadFormation (FormationViewModel viewModel) {
	}
	public virtual void UpgradeFormationHandler (UpgradeFormationCommand command) {
		// The as-cast gives null when Sender is not a FormationViewModel, so an override can
		// receive null instead of an exception being thrown.
		this.UpgradeFormation(command.Sender as FormationViewModel);
	}
	public virtual void SelectFormationHandler (SelectFormationCommand command) {
		this.SelectFormation(command.Sender as FormationViewModel);
	}
	public virtual void LoadFormationHandler (LoadFormationCommand command) {
		this.LoadFormation(command.Sender as FormationViewModel);
	}
}
