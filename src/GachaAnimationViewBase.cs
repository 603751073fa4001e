using System;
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
/// public partial class GachaAnimationView { 
///     public override void OnViewLoaded() { 
///         base.OnViewLoaded();
///     } 
/// } 
/// </summary>
public class GachaAnimationViewBase : ViewBase
{
	#region Member Data 
	
	/// <summary>
	/// Child views whose view models are fetched and assigned to the matching view model properties
	/// during InitializeViewModel.
	/// </summary>
	[UFGroup("View Model Properties")]
	[SerializeField()]
	[HideInInspector()]
	public ViewBase _GachaHero;
	
	
	
	[UFGroup("View Model Properties")]
	[SerializeField()]
	[HideInInspector()]
	public ViewBase _GachaNewHero;
	
	
	
	[UFGroup("View Model Properties")]
	[SerializeField()]
	[HideInInspector()]
	public ViewBase _GachaNewMultiEquip;
	
	
	
	[UFGroup("View Model Properties")]
	[SerializeField()]
	[HideInInspector()]
	public ViewBase _GachaNewMultiHero;
	
	
	
	[UFGroup("View Model Properties")]
	[SerializeField()]
	[HideInInspector()]
	public ViewBase _GachaNewEquip;
	
	
	/// <summary>
	/// Passed to BindProperty; when true, the changed handler is only called on real value changes
	/// and not for the initial value.
	/// </summary>
	[SerializeField]
	[UFGroup("GachaNewMultiHero")]
	[FormerlySerializedAs("_GachaNewMultiHeroonlyWhenChanged")]
	[HideInInspector()]
	protected Boolean _GachaNewMultiHeroOnlyWhenChanged;
	
	[SerializeField]
	[UFGroup("GachaNewMultiEquip")]
	[FormerlySerializedAs("_GachaNewMultiEquiponlyWhenChanged")]
	[HideInInspector()]
	protected Boolean _GachaNewMultiEquipOnlyWhenChanged;
	
	[SerializeField]
	[UFGroup("GachaNewEquip")]
	[FormerlySerializedAs("_GachaNewEquiponlyWhenChanged")]
	[HideInInspector()]
	protected Boolean _GachaNewEquipOnlyWhenChanged;
	
	[SerializeField]
	[UFGroup("GachaHero")]
	[FormerlySerializedAs("_GachaHeroonlyWhenChanged")]
	[HideInInspector()]
	protected Boolean _GachaHeroOnlyWhenChanged;
	
	[SerializeField]
	[UFGroup("GachaNewHero")]
	[FormerlySerializedAs("_GachaNewHeroonlyWhenChanged")]
	[HideInInspector()]
	protected Boolean _GachaNewHeroOnlyWhenChanged;
	
	
	
	[HideInInspector()]
	[UFToggleGroup("GachaNewMultiHero")]
	public bool _BindGachaNewMultiHero = true;
	
	
	
	[HideInInspector()]
	[UFToggleGroup("GachaNewMultiEquip")]
	public bool _BindGachaNewMultiEquip = true;
	
	
	
	[HideInInspector()]
	[UFToggleGroup("GachaNewEquip")]
	public bool _BindGachaNewEquip = true;
	
	
	
	[HideInInspector()]
	[UFToggleGroup("GachaHero")]
	public bool _BindGachaHero = true;
	
	
	
	/// <summary>
	/// The misspelled name is the command name used by the view model and must stay unchanged to
	/// bind.
	/// </summary>
	[HideInInspector()]
	[UFToggleGroup("LoadGacheDone")]
	public bool _BindLoadGacheDone = true;
	
	
	
	[HideInInspector()]
	[UFToggleGroup("GachaNewHero")]
	public bool _BindGachaNewHero = true;
	
	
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
			return typeof(GachaAnimationViewModel);
		}
	}
	
	/// <summary>
	/// Casts ViewModelObject, so it throws if the bound view model is not a
	/// GachaAnimationViewModel.
	/// </summary>
	public GachaAnimationViewModel GachaAnimation {
		get {
			return (GachaAnimationViewModel)ViewModelObject;
		}
	}
	
	/// <summary>
	/// Runs before Bind, so the child animation view models are assigned before property
	/// subscriptions start.
	/// </summary>
	protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);
		var concreteModel = (GachaAnimationViewModel)model;
		// An unassigned view leaves the property null; a view whose view model has another type
		// also gives null through the as cast.
		concreteModel.GachaHero = (_GachaHero == null) ? null : ViewService.FetchViewModel(_GachaHero) as GachaHeroAnimViewModel;
		concreteModel.GachaNewHero = (_GachaNewHero == null) ? null : ViewService.FetchViewModel(_GachaNewHero) as GachaNewHeroAnimViewModel;
		concreteModel.GachaNewMultiEquip = (_GachaNewMultiEquip == null) ? null : ViewService.FetchViewModel(_GachaNewMultiEquip) as GachaNewMultiEquipAnimViewModel;
		concreteModel.GachaNewMultiHero = (_GachaNewMultiHero == null) ? null : ViewService.FetchViewModel(_GachaNewMultiHero) as GachaNewMultiHeroAnimViewModel;
		concreteModel.GachaNewEquip = (_GachaNewEquip == null) ? null : ViewService.FetchViewModel(_GachaNewEquip) as GachaNewEquipAnimViewModel;
	}
	
	/// <summary>
	/// Each property binding below passes its own OnlyWhenChanged flag from the Inspector.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		if (_BindGachaNewMultiHero)
		{
			this.BindProperty<GachaNewMultiHeroAnimViewModel>(GachaAnimation.GachaNewMultiHeroProperty, GachaNewMultiHeroChanged, _GachaNewMultiHeroOnlyWhenChanged);
		}
		if (_BindGachaNewMultiEquip)
		{
			this.BindProperty<GachaNewMultiEquipAnimViewModel>(GachaAnimation.GachaNewMultiEquipProperty, GachaNewMultiEquipChanged, _GachaNewMultiEquipOnlyWhenChanged);
		}
		if (_BindGachaNewEquip)
		{
			this.BindProperty<GachaNewEquipAnimViewModel>(GachaAnimation.GachaNewEquipProperty, GachaNewEquipChanged, _GachaNewEquipOnlyWhenChanged);
		}
		if (_BindGachaHero)
		{
			this.BindProperty<GachaHeroAnimViewModel>(GachaAnimation.GachaHeroProperty, GachaHeroChanged, _GachaHeroOnlyWhenChanged);
		}
		if (_BindLoadGacheDone)
		{
			this.BindCommandExecuted<LoadGacheDoneCommand>(GachaAnimation.LoadGacheDone, LoadGacheDoneExecuted);
		}
		if (_BindGachaNewHero)
		{
			this.BindProperty<GachaNewHeroAnimViewModel>(GachaAnimation.GachaNewHeroProperty, GachaNewHeroChanged, _GachaNewHeroOnlyWhenChanged);
		}
		
	}
	/// <summary>
	/// Change handlers receive the new child view model, which may be null when no view was
	/// assigned.
	/// </summary>
	public virtual void GachaNewMultiHeroChanged(GachaNewMultiHeroAnimViewModel arg1) {}
	public virtual void GachaNewMultiEquipChanged(GachaNewMultiEquipAnimViewModel arg1) {}
	public virtual void GachaNewEquipChanged(GachaNewEquipAnimViewModel arg1) {}
	public virtual void GachaHeroChanged(GachaHeroAnimViewModel arg1) {}
	/// <summary>
	/// This method will be invoked when the LoadGacheDoneCommand command is executed
	/// </summary>
	public virtual void LoadGacheDoneExecuted(LoadGacheDoneCommand command) {}
	public virtual void GachaNewHeroChanged(GachaNewHeroAnimViewModel arg1) {}
	/// <summary>
	/// Execute the CreateEquip command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteCreateEquip () {
		// These Execute methods send commands on the gacha view model with this view's model as
		// Sender; only LoadGacheDone also has a handler bound in this view.
		GachaAnimation.CreateEquip.OnNext(new CreateEquipCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the LoadMultiHeroDone command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteLoadMultiHeroDone () {
		GachaAnimation.LoadMultiHeroDone.OnNext(new LoadMultiHeroDoneCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the ShowGachaNewDone command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteShowGachaNewDone () {
		GachaAnimation.ShowGachaNewDone.OnNext(new ShowGachaNewDoneCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the LoadMultiAnimation command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteLoadMultiAnimation () {
		GachaAnimation.LoadMultiAnimation.OnNext(new LoadMultiAnimationCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the CreateMultiEquip command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteCreateMultiEquip () {
		GachaAnimation.CreateMultiEquip.OnNext(new CreateMultiEquipCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the CreateHero command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteCreateHero () {
		GachaAnimation.CreateHero.OnNext(new CreateHeroCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the CreateMultiHero command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteCreateMultiHero () {
		GachaAnimation.CreateMultiHero.OnNext(new CreateMultiHeroCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the LoadMultiEquipDone command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteLoadMultiEquipDone () {
		GachaAnimation.LoadMultiEquipDone.OnNext(new LoadMultiEquipDoneCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the ShowGachaNew command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteShowGachaNew () {
		GachaAnimation.ShowGachaNew.OnNext(new ShowGachaNewCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the OpenGacha command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteOpenGacha () {
		GachaAnimation.OpenGacha.OnNext(new OpenGachaCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the SetupGacha command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteSetupGacha () {
		GachaAnimation.SetupGacha.OnNext(new SetupGachaCommand() { Sender = GachaAnimation});
	}
	/// <summary>
	/// Execute the LoadGacheDone command on the GachaAnimation viewmodel
	/// </summary>
	public virtual void ExecuteLoadGacheDone () {
		GachaAnimation.LoadGacheDone.OnNext(new LoadGacheDoneCommand() { Sender = GachaAnimation});
	}
}
