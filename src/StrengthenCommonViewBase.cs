/*
 * Base view that connects the strengthen screen to its StrengthenCommonViewModel using uFrame
 * MVVM. InitializeViewModel fills the view model from hidden serialized fields: the hero icon and
 * hero box views are looked up for their view models, while price, success rate, user heroes and
 * current tab are copied directly. Bind then subscribes seven properties and three commands to
 * virtual hooks, each behind a toggle field; the hooks do nothing until a subclass overrides them.
 * The many Execute methods push commands, with or without an argument, into the view model's
 * command streams. The class declares no button fields and wires none.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
public class StrengthenCommonViewBase : uFrame.MVVM.Views.ViewBase {
	/// <summary>
	/// Both hero icon view fields are resolved to HeroIconViewModel at initialization; an empty
	/// field, or a view whose model has another type, gives null.
	/// </summary>
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public uFrame.MVVM.Views.ViewBase _BaseHeroView;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public uFrame.MVVM.Views.ViewBase _BaseHero;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public decimal _Price;
	/// <summary>
	/// Starting value for SuccessRate; its range is not checked here and it is copied as is.
	/// </summary>
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public float _SuccessRate;
	/// <summary>
	/// UserHero values are copied into the view model as they are, with no view lookup.
	/// </summary>
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public UserHero _OldUserHero;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public UserHero _NewUserHero;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public uFrame.MVVM.Views.ViewBase _HeroBox;
	/// <summary>
	/// Copied into CurrentTab at initialization; no binding or hook exists for it in this class.
	/// </summary>
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public MenuTabType _CurrentTab;
	/// <summary>
	/// Each OnlyWhenChanged flag is passed to ViewBindings.BindProperty for its property;
	/// FormerlySerializedAs keeps data that was saved under the older lowercase name.
	/// </summary>
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_BaseHeroViewonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("BaseHeroView")]
	protected bool _BaseHeroViewOnlyWhenChanged;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_BaseHeroonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("BaseHero")]
	protected bool _BaseHeroOnlyWhenChanged;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_SuccessRateonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("SuccessRate")]
	protected bool _SuccessRateOnlyWhenChanged;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_PriceonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("Price")]
	protected bool _PriceOnlyWhenChanged;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_HeroBoxonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("HeroBox")]
	protected bool _HeroBoxOnlyWhenChanged;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_NewUserHeroonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("NewUserHero")]
	protected bool _NewUserHeroOnlyWhenChanged;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_OldUserHeroonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("OldUserHero")]
	protected bool _OldUserHeroOnlyWhenChanged;
	/// <summary>
	/// Setting a _Bind toggle to false skips that subscription in Bind; every toggle starts true.
	/// </summary>
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("BaseHeroView")]
	public bool _BindBaseHeroView = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("BaseHero")]
	public bool _BindBaseHero = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("OnLoadBaseHeroIcon")]
	public bool _BindOnLoadBaseHeroIcon = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("OnLoadMaterialHeroIcon")]
	public bool _BindOnLoadMaterialHeroIcon = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("SuccessRate")]
	public bool _BindSuccessRate = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("Price")]
	public bool _BindPrice = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("HeroBox")]
	public bool _BindHeroBox = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("NewUserHero")]
	public bool _BindNewUserHero = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("OldUserHero")]
	public bool _BindOldUserHero = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("OnSetBaseHero")]
	public bool _BindOnSetBaseHero = true;
	public override string DefaultIdentifier {
		get {
			return base.DefaultIdentifier;
		}
	}
	public override System.Type ViewModelType {
		get {
			return typeof(StrengthenCommonViewModel);
		}
	}
	/// <summary>
	/// Typed view model used by every binding and Execute method; the explicit cast throws
	/// InvalidCastException if ViewModelObject is not a StrengthenCommonViewModel.
	/// </summary>
	public StrengthenCommonViewModel StrengthenCommon {
		get {
			return ((StrengthenCommonViewModel)(this.ViewModelObject));
		}
	}
	protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
		base.InitializeViewModel(model);
		var vmTyped = ((StrengthenCommonViewModel)(model));
		// The as-cast means that a view with the wrong model type quietly yields null rather than
		// raising an error.
		vmTyped.BaseHeroView = (this._BaseHeroView != null) ? (uFrame.MVVM.Services.ViewService.FetchViewModel(this._BaseHeroView) as HeroIconViewModel) : null;
		vmTyped.BaseHero = (this._BaseHero != null) ? (uFrame.MVVM.Services.ViewService.FetchViewModel(this._BaseHero) as HeroIconViewModel) : null;
		vmTyped.Price = this._Price;
		vmTyped.SuccessRate = this._SuccessRate;
		vmTyped.OldUserHero = this._OldUserHero;
		vmTyped.NewUserHero = this._NewUserHero;
		// HeroBox takes a view just like the hero icons, but it expects a HeroBoxViewModel.
		vmTyped.HeroBox = (this._HeroBox != null) ? (uFrame.MVVM.Services.ViewService.FetchViewModel(this._HeroBox) as HeroBoxViewModel) : null;
		vmTyped.CurrentTab = this._CurrentTab;
	}
	/// <summary>
	/// Subscriptions run in declaration order: the two hero icon properties, the two icon-loading
	/// commands, the success rate, price, box and user hero properties, and then OnSetBaseHero.
	/// </summary>
	public override void Bind() {
		base.Bind();
		if (this._BindBaseHeroView) {
			ViewBindings.BindProperty(this, StrengthenCommon.BaseHeroViewProperty, BaseHeroViewChanged, this._BaseHeroViewOnlyWhenChanged);
		}
		if (this._BindBaseHero) {
			ViewBindings.BindProperty(this, StrengthenCommon.BaseHeroProperty, BaseHeroChanged, this._BaseHeroOnlyWhenChanged);
		}
		// Only OnLoadBaseHeroIcon, OnLoadMaterialHeroIcon and OnSetBaseHero get Executed hooks;
		// the other commands fired by the Execute methods below are not observed here.
		if (this._BindOnLoadBaseHeroIcon) {
			ViewBindings.BindCommandExecuted(this, StrengthenCommon.OnLoadBaseHeroIcon, this.OnLoadBaseHeroIconExecuted);
		}
		if (this._BindOnLoadMaterialHeroIcon) {
			ViewBindings.BindCommandExecuted(this, StrengthenCommon.OnLoadMaterialHeroIcon, this.OnLoadMaterialHeroIconExecuted);
		}
		if (this._BindSuccessRate) {
			ViewBindings.BindProperty(this, StrengthenCommon.SuccessRateProperty, SuccessRateChanged, this._SuccessRateOnlyWhenChanged);
		}
		if (this._BindPrice) {
			ViewBindings.BindProperty(this, StrengthenCommon.PriceProperty, PriceChanged, this._PriceOnlyWhenChanged);
		}
		// HeroBox changes reach HeroBoxChanged with the resolved HeroBoxViewModel, or with null.
		if (this._BindHeroBox) {
			ViewBindings.BindProperty(this, StrengthenCommon.HeroBoxProperty, HeroBoxChanged, this._HeroBoxOnlyWhenChanged);
		}
		if (this._BindNewUserHero) {
			ViewBindings.BindProperty(this, StrengthenCommon.NewUserHeroProperty, NewUserHeroChanged, this._NewUserHeroOnlyWhenChanged);
		}
		if (this._BindOldUserHero) {
			ViewBindings.BindProperty(this, StrengthenCommon.OldUserHeroProperty, OldUserHeroChanged, this._OldUserHeroOnlyWhenChanged);
		}
		if (this._BindOnSetBaseHero) {
			ViewBindings.BindCommandExecuted(this, StrengthenCommon.OnSetBaseHero, this.OnSetBaseHeroExecuted);
		}
	}
	/// <summary>
	/// Empty hook; override it in a subclass to update the display when BaseHeroView changes.
	/// </summary>
	public virtual void BaseHeroViewChanged(HeroIconViewModel arg1) {
	}
	public virtual void BaseHeroChanged(HeroIconViewModel arg1) {
	}
	// Command OnLoadBaseHeroIcon Executed 
	public virtual void OnLoadBaseHeroIconExecuted(OnLoadBaseHeroIconCommand command) {
	}
	// Command OnLoadMaterialHeroIcon Executed 
	public virtual void OnLoadMaterialHeroIconExecuted(OnLoadMaterialHeroIconCommand command) {
	}
	/// <summary>
	/// Like the other Changed hooks, these do nothing unless overridden.
	/// </summary>
	public virtual void SuccessRateChanged(float arg1) {
	}
	public virtual void PriceChanged(decimal arg1) {
	}
	public virtual void HeroBoxChanged(HeroBoxViewModel arg1) {
	}
	public virtual void NewUserHeroChanged(UserHero arg1) {
	}
	public virtual void OldUserHeroChanged(UserHero arg1) {
	}
	// Command OnSetBaseHero Executed 
	public virtual void OnSetBaseHeroExecuted(OnSetBaseHeroCommand command) {
	}
	/// <summary>
	/// Parameterless Execute methods send a command whose only set field is Sender, so Argument
	/// keeps its default.
	/// </summary>
	public virtual void ExecuteOnResetMaterialHero() {
		StrengthenCommon.OnResetMaterialHero.OnNext(new OnResetMaterialHeroCommand() {
			Sender = StrengthenCommon,
		});
	}
	/// <summary>
	/// The icon-loading commands fired here are the ones Bind observes through
	/// OnLoadBaseHeroIconExecuted and OnLoadMaterialHeroIconExecuted.
	/// </summary>
	public virtual void ExecuteOnLoadBaseHeroIcon() {
		StrengthenCommon.OnLoadBaseHeroIcon.OnNext(new OnLoadBaseHeroIconCommand() {
			Sender = StrengthenCommon,
		});
	}
	public virtual void ExecuteOnLoadMaterialHeroIcon() {
		StrengthenCommon.OnLoadMaterialHeroIcon.OnNext(new OnLoadMaterialHeroIconCommand() {
			Sender = StrengthenCommon,
		});
	}
	public virtual void ExecuteOnResetBaseHero() {
		StrengthenCommon.OnResetBaseHero.OnNext(new OnResetBaseHeroCommand() {
			Sender = StrengthenCommon,
		});
	}
	/// <summary>
	/// OnSetBaseHero is one of the three commands whose execution Bind observes, through
	/// OnSetBaseHeroExecuted.
	/// </summary>
	public virtual void ExecuteOnSetBaseHero() {
		StrengthenCommon.OnSetBaseHero.OnNext(new OnSetBaseHeroCommand() {
			Sender = StrengthenCommon,
		});
	}
	/// <summary>
	/// OnBaseTab, OnMaterialTab and InitModel are the only commands here with no argument overload.
	/// </summary>
	public virtual void ExecuteOnBaseTab() {
		StrengthenCommon.OnBaseTab.OnNext(new OnBaseTabCommand() {
			Sender = StrengthenCommon,
		});
	}
	public virtual void ExecuteOnMaterialTab() {
		StrengthenCommon.OnMaterialTab.OnNext(new OnMaterialTabCommand() {
			Sender = StrengthenCommon,
		});
	}
	public virtual void ExecuteOnAddMaterial() {
		StrengthenCommon.OnAddMaterial.OnNext(new OnAddMaterialCommand() {
			Sender = StrengthenCommon,
		});
	}
	public virtual void ExecuteOnRemoveMaterial() {
		StrengthenCommon.OnRemoveMaterial.OnNext(new OnRemoveMaterialCommand() {
			Sender = StrengthenCommon,
		});
	}
	/// <summary>
	/// This command's argument is a string, unlike the hero icon and animation commands.
	/// </summary>
	public virtual void ExecuteOnChangBoxDescription() {
		StrengthenCommon.OnChangBoxDescription.OnNext(new OnChangBoxDescriptionCommand() {
			Sender = StrengthenCommon,
		});
	}
	/// <summary>
	/// InitModel is sent without any argument; this class neither waits for nor observes its
	/// result.
	/// </summary>
	public virtual void ExecuteInitModel() {
		StrengthenCommon.InitModel.OnNext(new InitModelCommand() {
			Sender = StrengthenCommon,
		});
	}
	public virtual void ExecuteOnLoadBaseAnimation() {
		StrengthenCommon.OnLoadBaseAnimation.OnNext(new OnLoadBaseAnimationCommand() {
			Sender = StrengthenCommon,
		});
	}
	public virtual void ExecuteOnLoadMaterialAnimation() {
		StrengthenCommon.OnLoadMaterialAnimation.OnNext(new OnLoadMaterialAnimationCommand() {
			Sender = StrengthenCommon,
		});
	}
	/// <summary>
	/// From here on, each overload fills Argument with the given value and sets Sender to the same
	/// view model. Each one targets the same command stream as its parameterless twin.
	/// </summary>
	public virtual void ExecuteOnResetMaterialHero(HeroIconViewModel arg) {
		StrengthenCommon.OnResetMaterialHero.OnNext(new OnResetMaterialHeroCommand(){Argument = arg, Sender = StrengthenCommon});
	}
	public virtual void ExecuteOnLoadBaseHeroIcon(HeroIconViewModel arg) {
		StrengthenCommon.OnLoadBaseHeroIcon.OnNext(new OnLoadBaseHeroIconCommand(){Argument = arg, Sender = StrengthenCommon});
	}
	public virtual void ExecuteOnLoadMaterialHeroIcon(HeroIconViewModel arg) {
		StrengthenCommon.OnLoadMaterialHeroIcon.OnNext(new OnLoadMaterialHeroIconCommand(){Argument = arg, Sender = StrengthenCommon});
	}
	public virtual void ExecuteOnResetBaseHero(HeroIconViewModel arg) {
		StrengthenCommon.OnResetBaseHero.OnNext(new OnResetBaseHeroCommand(){Argument = arg, Sender = StrengthenCommon});
	}
	public virtual void ExecuteOnSetBaseHero(HeroIconViewModel arg) {
		StrengthenCommon.OnSetBaseHero.OnNext(new OnSetBaseHeroCommand(){Argument = arg, Sender = StrengthenCommon});
	}
	public virtual void ExecuteOnAddMaterial(HeroIconViewModel arg) {
		StrengthenCommon.OnAddMaterial.OnNext(new OnAddMaterialCommand(){Argument = arg, Sender = StrengthenCommon});
	}
	public virtual void ExecuteOnRemoveMaterial(HeroIconViewModel arg) {
		StrengthenCommon.OnRemoveMaterial.OnNext(new OnRemoveMaterialCommand(){Argument = arg, Sender = StrengthenCommon});
	}
	/// <summary>
	/// The string argument is passed into the command unchanged.
	/// </summary>
	public virtual void ExecuteOnChangBoxDescription(string arg) {
		StrengthenCommon.OnChangBoxDescription.OnNext(new OnChangBoxDescriptionCommand(){Argument = arg, Sender = StrengthenCommon});
	}
	/// <summary>
	/// The two animation commands take a HeroAnimationViewModel instead of a hero icon.
	/// </summary>
	public virtual void ExecuteOnLoadBaseAnimation(HeroAnimationViewModel arg) {
		StrengthenCommon.OnLoadBaseAnimation.OnNext(new OnLoadBaseAnimationCommand(){Argument = arg, Sender = StrengthenCommon});
	}
	public virtual void ExecuteOnLoadMaterialAnimation(HeroAnimationViewModel arg) {
		StrengthenCommon.OnLoadMaterialAnimation.OnNext(new OnLoadMaterialAnimationCommand(){Argument = arg, Sender = StrengthenCommon});
	}
}
