using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

/// <summary>
/// This class contains an implementation for the ViewBase code used by uFrame.  You can override 
/// this class's methods or extend it's functionality by adding new partial class declarations.  Example: 
/// 
/// public partial class CharFusionView { 
///     public override void OnViewLoaded() { 
///         base.OnViewLoaded();
///     } 
/// } 
/// </summary>
public class CharFusionViewBase : ViewBase
{
	#region Member Data 
	
	/// <summary>
	/// Copied into the view model in InitializeViewModel, so the Inspector value sets the fusion
	/// mode at startup.
	/// </summary>
	[SerializeField]
	[UFGroup("View Model Properties")]
	[HideInInspector()]
	public CharFusionType _CharFusionType;
	
	
	/// <summary>
	/// Parent transform under which hero animation views are created; used only when the
	/// HeroAnimations collection is bound.
	/// </summary>
	[SerializeField]
	[UFGroup("HeroAnimations")]
	[FormerlySerializedAs("_HeroAnimationsparent")]
	[HideInInspector()]
	protected Transform _HeroAnimationsParent;
	
	[SerializeField]
	[UFGroup("HeroAnimations")]
	[FormerlySerializedAs("_HeroAnimationsviewFirst")]
	[HideInInspector()]
	protected bool _HeroAnimationsViewFirst;
	
	/// <summary>
	/// Each _Bind flag lets the Inspector switch off one subscription in Bind; when false, the
	/// matching handler below is never called.
	/// </summary>
	[HideInInspector()]
	[UFToggleGroup("ShowEffectMerge")]
	public bool _BindShowEffectMerge = true;
	
	
	
	[HideInInspector()]
	[UFToggleGroup("LoadHeros")]
	public bool _BindLoadHeros = true;
	
	
	
	[HideInInspector()]
	[UFToggleGroup("HeroAnimations")]
	public bool _BindHeroAnimations = true;
	
	
	
	[HideInInspector()]
	[UFToggleGroup("ShowEffectResult")]
	public bool _BindShowEffectResult = true;
	
	
	
	[HideInInspector()]
	[UFToggleGroup("LoadHeroResult")]
	public bool _BindLoadHeroResult = true;
	
	
	
	[HideInInspector()]
	[UFToggleGroup("ShowEffectStart")]
	public bool _BindShowEffectStart = true;
	
	
	#endregion
	
	public override string DefaultIdentifier
	{
		get
		{
			return base.DefaultIdentifier;
		}
	}
	
	public override Type ViewModelType
	{
		get
		{
			return typeof(CharFusionViewModel);
		}
	}
	
	/// <summary>
	/// Casts ViewModelObject, so it throws if the bound view model is not a CharFusionViewModel.
	/// </summary>
	public CharFusionViewModel CharFusion {
		get {
			return (CharFusionViewModel)ViewModelObject;
		}
	}
	
	/// <summary>
	/// Runs before Bind, so the fusion type is already set when subscriptions start.
	/// </summary>
	protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);
		var concreteModel = (CharFusionViewModel)model;
		concreteModel.CharFusionType = _CharFusionType;
		
	}
	
	/// <summary>
	/// Subscriptions follow base.Bind, which makes the CharFusion view model available to them.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		if (_BindShowEffectMerge)
		{
			this.BindCommandExecuted<ShowEffectMergeCommand>(CharFusion.ShowEffectMerge, ShowEffectMergeExecuted);
		}
		if (_BindLoadHeros)
		{
			this.BindCommandExecuted<LoadHerosCommand>(CharFusion.LoadHeros, LoadHerosExecuted);
		}
		if (_BindHeroAnimations)
		{
			// Creates and removes child views as HeroAnimations changes; the parent and view-first
			// flag come from the serialized fields above.
			this.BindToViewCollection<HeroAnimationViewModel>(CharFusion.HeroAnimations, HeroAnimationsCreateView, HeroAnimationsAdded, HeroAnimationsRemoved, _HeroAnimationsParent, _HeroAnimationsViewFirst);
		}
		if (_BindShowEffectResult)
		{
			this.BindCommandExecuted<ShowEffectResultCommand>(CharFusion.ShowEffectResult, ShowEffectResultExecuted);
		}
		if (_BindLoadHeroResult)
		{
			this.BindCommandExecuted<LoadHeroResultCommand>(CharFusion.LoadHeroResult, LoadHeroResultExecuted);
		}
		if (_BindShowEffectStart)
		{
			this.BindCommandExecuted<ShowEffectStartCommand>(CharFusion.ShowEffectStart, ShowEffectStartExecuted);
		}
		
	}
	
	/// <summary>
	/// This method will be invoked when the ShowEffectMergeCommand command is executed
	/// </summary>
	public virtual void ShowEffectMergeExecuted(ShowEffectMergeCommand command) {}
	/// <summary>
	/// This method will be invoked when the LoadHerosCommand command is executed
	/// </summary>
	public virtual void LoadHerosExecuted(LoadHerosCommand command) {}
	/// <summary>
	/// This is where you should construct the view that will be associated with the ViewModel provided
	/// </summary>
	public virtual ViewBase HeroAnimationsCreateView(ViewModel viewModel) {
		// Builds a view from the view model's own registered prefab; override to use another.
		return InstantiateView(viewModel);
	}
	
	/// <summary>
	/// This method will be invoked after the view has been added to the ViewContainer
	/// </summary>
	public virtual void HeroAnimationsAdded(ViewBase view) {}
	
	/// <summary>
	/// This method will be invoked after the view has been removed from the ViewContainer
	/// </summary>
	public virtual void HeroAnimationsRemoved(ViewBase view) {}
	/// <summary>
	/// This method will be invoked when the ShowEffectResultCommand command is executed
	/// </summary>
	public virtual void ShowEffectResultExecuted(ShowEffectResultCommand command) {}
	/// <summary>
	/// This method will be invoked when the LoadHeroResultCommand command is executed
	/// </summary>
	public virtual void LoadHeroResultExecuted(LoadHeroResultCommand command) {}
	/// <summary>
	/// This method will be invoked when the ShowEffectStartCommand command is executed
	/// </summary>
	public virtual void ShowEffectStartExecuted(ShowEffectStartCommand command) {}
	/// <summary>
	/// Execute the LoadHeroResult command on the CharFusion viewmodel
	/// </summary>
	public virtual void ExecuteLoadHeroResult () {
		// Each Execute sets Sender to this view's view model so handlers can tell which fusion
		// screen sent it.
		CharFusion.LoadHeroResult.OnNext(new LoadHeroResultCommand() { Sender = CharFusion});
	}
	/// <summary>
	/// Execute the LoadHeros command on the CharFusion viewmodel
	/// </summary>
	public virtual void ExecuteLoadHeros () {
		CharFusion.LoadHeros.OnNext(new LoadHerosCommand() { Sender = CharFusion});
	}
	/// <summary>
	/// Execute the ShowEffectStart command on the CharFusion viewmodel
	/// </summary>
	public virtual void ExecuteShowEffectStart () {
		CharFusion.ShowEffectStart.OnNext(new ShowEffectStartCommand() { Sender = CharFusion});
	}
	/// <summary>
	/// Execute the ShowEffectResult command on the CharFusion viewmodel
	/// </summary>
	public virtual void ExecuteShowEffectResult () {
		CharFusion.ShowEffectResult.OnNext(new ShowEffectResultCommand() { Sender = CharFusion});
	}
	/// <summary>
	/// Execute the ShowEffectMerge command on the CharFusion viewmodel
	/// </summary>
	public virtual void ExecuteShowEffectMerge () {
		CharFusion.ShowEffectMerge.OnNext(new ShowEffectMergeCommand() { Sender = CharFusion});
	}
}
