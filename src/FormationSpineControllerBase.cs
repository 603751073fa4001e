/*
 * Connects seven commands of a FormationSpineViewModel to this controller, among them selecting a
 * formation, stepping to the previous or next one, upgrading, and loading heroes, the current deck
 * and the formation. Initialize casts the incoming model and wires each command's Action to its
 * handler; every handler pulls the command's Sender through an as-cast and forwards it to an empty
 * virtual method with the same stem. Those methods do nothing here, so a command whose method is
 * not overridden has no effect.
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
public class FormationSpineControllerBase : Controller {
	public FormationSpineControllerBase () : 
			base() {
	}
	public override void Initialize (ViewModel viewModel) {
		base.Initialize(viewModel);
		// The direct cast throws for any model that is not a FormationSpineViewModel, after
		// base.Initialize has already run.
		this.InitializeFormationSpine(((FormationSpineViewModel)(viewModel)));
	}
	public override ViewModel CreateEmpty () {
		return new FormationSpineViewModel(string.Empty);
	}
	/// <summary>
	/// An override that skips calling this leaves the Action of each of these seven commands unset
	/// by this class.
	/// </summary>
	public virtual void InitializeFormationSpine (FormationSpineViewModel viewModel) {
		viewModel.SelectFormation.Action = new System.Action<SelectFormationCommand>(this.SelectFormationHandler);
		viewModel.LoadHerosComplete.Action = new System.Action<LoadHerosCompleteCommand>(this.LoadHerosCompleteHandler);
		viewModel.PreFormation.Action = new System.Action<PreFormationCommand>(this.PreFormationHandler);
		viewModel.NextFormation.Action = new System.Action<NextFormationCommand>(this.NextFormationHandler);
		viewModel.UpgradeFormation.Action = new System.Action<UpgradeFormationCommand>(this.UpgradeFormationHandler);
		viewModel.LoadCurrentDeck.Action = new System.Action<LoadCurrentDeckCommand>(this.LoadCurrentDeckHandler);
		viewModel.LoadFormation.Action = new System.Action<LoadFormationCommand>(this.LoadFormationHandler);
	}
	public virtual void SelectFormation (FormationSpineViewModel viewModel) {
	}
	public virtual void LoadHerosComplete (FormationSpineViewModel viewModel) {
	}
	public virtual void PreFormation (FormationSpineViewModel viewModel) {
	}
	public virtual void NextFormation (FormationSpineViewModel viewModel) {
	}
	public virtual void UpgradeFormation (FormationSpineViewModel viewModel) {
	}
	public virtual void LoadCurrentDeck (FormationSpineViewModel viewModel) {
	}
	public virtual void LoadFormation (FormationSpineViewModel viewModel) {
	}
	public virtual void SelectFormationHandler (SelectFormationCommand command) {
		// Sender is cast with as, so a sender of another type reaches SelectFormation as null; the
		// other six handlers follow the same pattern.
		this.SelectFormation(command.Sender as FormationSpineViewModel);
	}
	public virtual void LoadHerosCompleteHandler (LoadHerosCompleteCommand command) {
		this.LoadHerosComplete(command.Sender as FormationSpineViewModel);
	}
	public virtual void PreFormationHandler (PreFormationCommand command) {
		this.PreFormation(command.Sender as FormationSpineViewModel);
	}
	public virtual void NextFormationHandler (NextFormationCommand command) {
		this.NextFormation(command.Sender as FormationSpineViewModel);
	}
	public virtual void UpgradeFormationHandler (UpgradeFormationCommand command) {
		this.UpgradeFormation(command.Sender as FormationSpineViewModel);
	}
	public virtual void LoadCurrentDeckHandler (LoadCurrentDeckCommand command) {
		this.LoadCurrentDeck(command.Sender as FormationSpineViewModel);
	}
	public virtual void LoadFormationHandler (LoadFormationCommand command) {
		this.LoadFormation(command.Sender as FormationSpineViewModel);
	}
}
