/*
 * Wires the load and select commands of a HeroFormationViewModel to this controller: Initialize
 * casts the model and assigns each command's Action to a handler, which forwards the sender,
 * as-cast to HeroFormationViewModel, to an empty virtual method for a subclass to override.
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
public class HeroFormationControllerBase : Controller {
	public HeroFormationControllerBase () : 
			base() {
	}
	public override void Initialize (ViewModel viewModel) {
		base.Initialize(viewModel);
		// Throws InvalidCastException if given a model of another type, since the cast is direct.
		this.InitializeHeroFormation(((HeroFormationViewModel)(viewModel)));
	}
	public override ViewModel CreateEmpty () {
		return new HeroFormationViewModel(string.Empty);
	}
	public virtual void InitializeHeroFormation (HeroFormationViewModel viewModel) {
		viewModel.LoadHeroFormation.Action = new System.Action<LoadHeroFormationCommand>(this.LoadHeroFormationHandler);
		viewModel.SelectHeroFormation.Action = new System.Action<SelectHeroFormationCommand>(this.SelectHeroFormationHandler);
	}
	public virtual void LoadHeroFormation (HeroFormationViewModel viewModel) {
	}
	public virtual void SelectHeroFormation (HeroFormationViewModel viewModel) {
	}
	public virtual void LoadHeroFormationHandler (LoadHeroFormationCommand command) {
		// A Sender of another type arrives here as null.
		this.LoadHeroFormation(command.Sender as HeroFormationViewModel);
	}
	public virtual void SelectHeroFormationHandler (SelectHeroFormationCommand command) {
		this.SelectHeroFormation(command.Sender as HeroFormationViewModel);
	}
}
