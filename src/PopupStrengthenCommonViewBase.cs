/*
 * Base view that binds a strengthen confirmation popup to its PopupStrengthenCommonViewModel
 * through uFrame MVVM. InitializeViewModel first fills the view model from serialized inspector
 * fields and resolves the two hero animation views into their view models. Bind then hooks
 * property changes, the Yes and No buttons and command-executed callbacks, each behind its own
 * toggle field. The Changed and Executed hooks are empty virtual methods for a subclass to
 * override. The Execute methods push new commands, with this view model as Sender, into the view
 * model's command streams.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
public class PopupStrengthenCommonViewBase : uFrame.MVVM.Views.ViewBase {
	/// <summary>
	/// Starting value that InitializeViewModel copies into the view model's Price; it is hidden in
	/// the inspector and grouped with the other view model properties.
	/// </summary>
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public decimal _Price;
	/// <summary>
	/// A view placed here is turned into its view model at initialization. The result is null when
	/// the field is empty or when that view's model is not a HeroAnimationViewModel.
	/// </summary>
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public uFrame.MVVM.Views.ViewBase _OldHeroAnim;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	public uFrame.MVVM.Views.ViewBase _NewHeroAnim;
	/// <summary>
	/// Passed as the last argument to ViewBindings.BindProperty for Price; FormerlySerializedAs
	/// keeps values that were saved under the older lowercase field name.
	/// </summary>
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_PriceonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("Price")]
	protected bool _PriceOnlyWhenChanged;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_OldHeroAnimonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("OldHeroAnim")]
	protected bool _OldHeroAnimOnlyWhenChanged;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_NewHeroAnimonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("NewHeroAnim")]
	protected bool _NewHeroAnimOnlyWhenChanged;
	/// <summary>
	/// Button that Bind wires to the OnConfirmYes command, but only while _BindOnConfirmYes is
	/// true.
	/// </summary>
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_OnConfirmYesbutton")]
	[uFrame.MVVM.Attributes.UFGroup("OnConfirmYes")]
	protected UnityEngine.UI.Button _OnConfirmYesButton;
	[SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_OnConfirmNobutton")]
	[uFrame.MVVM.Attributes.UFGroup("OnConfirmNo")]
	protected UnityEngine.UI.Button _OnConfirmNoButton;
	/// <summary>
	/// When a _Bind toggle is false, Bind skips the matching subscription; every toggle starts
	/// true.
	/// </summary>
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("Price")]
	public bool _BindPrice = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("OldHeroAnim")]
	public bool _BindOldHeroAnim = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("NewHeroAnim")]
	public bool _BindNewHeroAnim = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("OnConfirmYes")]
	public bool _BindOnConfirmYes = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("OnConfirmNo")]
	public bool _BindOnConfirmNo = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("InitPopupModel")]
	public bool _BindInitPopupModel = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("OnPopupLoadBaseAnim")]
	public bool _BindOnPopupLoadBaseAnim = true;
	[UnityEngine.HideInInspector()]
	[uFrame.MVVM.Attributes.UFToggleGroup("OnPopupLoadNewAnim")]
	public bool _BindOnPopupLoadNewAnim = true;
	public override string DefaultIdentifier {
		get {
			return base.DefaultIdentifier;
		}
	}
	public override System.Type ViewModelType {
		get {
			return typeof(PopupStrengthenCommonViewModel);
		}
	}
	/// <summary>
	/// Typed view model used by every binding and Execute method below; the explicit cast throws
	/// InvalidCastException if ViewModelObject is a different type.
	/// </summary>
	public PopupStrengthenCommonViewModel PopupStrengthenCommon {
		get {
			return ((PopupStrengthenCommonViewModel)(this.ViewModelObject));
		}
	}
	protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
		// After the base initialization, the serialized fields are written into the typed view
		// model.
		base.InitializeViewModel(model);
		var vmTyped = ((PopupStrengthenCommonViewModel)(model));
		vmTyped.Price = this._Price;
		vmTyped.OldHeroAnim = (this._OldHeroAnim != null) ? (uFrame.MVVM.Services.ViewService.FetchViewModel(this._OldHeroAnim) as HeroAnimationViewModel) : null;
		vmTyped.NewHeroAnim = (this._NewHeroAnim != null) ? (uFrame.MVVM.Services.ViewService.FetchViewModel(this._NewHeroAnim) as HeroAnimationViewModel) : null;
	}
	public override void Bind() {
		base.Bind();
		if (this._BindPrice) {
			ViewBindings.BindProperty(this, PopupStrengthenCommon.PriceProperty, PriceChanged, this._PriceOnlyWhenChanged);
		}
		if (this._BindOldHeroAnim) {
			ViewBindings.BindProperty(this, PopupStrengthenCommon.OldHeroAnimProperty, OldHeroAnimChanged, this._OldHeroAnimOnlyWhenChanged);
		}
		if (this._BindNewHeroAnim) {
			ViewBindings.BindProperty(this, PopupStrengthenCommon.NewHeroAnimProperty, NewHeroAnimChanged, this._NewHeroAnimOnlyWhenChanged);
		}
		// The one OnConfirmYes toggle controls both the button wiring and the executed callback.
		// OnConfirmNo works the same way, with the two registrations in the opposite order.
		if (this._BindOnConfirmYes) {
			UGUIExtensions.BindButtonToCommand(this, this._OnConfirmYesButton, PopupStrengthenCommon.OnConfirmYes);
		}
		if (this._BindOnConfirmYes) {
			ViewBindings.BindCommandExecuted(this, PopupStrengthenCommon.OnConfirmYes, this.OnConfirmYesExecuted);
		}
		if (this._BindOnConfirmNo) {
			ViewBindings.BindCommandExecuted(this, PopupStrengthenCommon.OnConfirmNo, this.OnConfirmNoExecuted);
		}
		if (this._BindOnConfirmNo) {
			UGUIExtensions.BindButtonToCommand(this, this._OnConfirmNoButton, PopupStrengthenCommon.OnConfirmNo);
		}
		// The three remaining commands have no button here and are only observed through their
		// Executed hooks.
		if (this._BindInitPopupModel) {
			ViewBindings.BindCommandExecuted(this, PopupStrengthenCommon.InitPopupModel, this.InitPopupModelExecuted);
		}
		if (this._BindOnPopupLoadBaseAnim) {
			ViewBindings.BindCommandExecuted(this, PopupStrengthenCommon.OnPopupLoadBaseAnim, this.OnPopupLoadBaseAnimExecuted);
		}
		if (this._BindOnPopupLoadNewAnim) {
			ViewBindings.BindCommandExecuted(this, PopupStrengthenCommon.OnPopupLoadNewAnim, this.OnPopupLoadNewAnimExecuted);
		}
	}
	/// <summary>
	/// Empty by default; override it to react when Price is set on the view model.
	/// </summary>
	public virtual void PriceChanged(decimal arg1) {
	}
	public virtual void OldHeroAnimChanged(HeroAnimationViewModel arg1) {
	}
	public virtual void NewHeroAnimChanged(HeroAnimationViewModel arg1) {
	}
	// Command OnConfirmYes Executed 
	public virtual void OnConfirmYesExecuted(OnConfirmYesCommand command) {
	}
	// Command OnConfirmNo Executed 
	public virtual void OnConfirmNoExecuted(OnConfirmNoCommand command) {
	}
	// Command InitPopupModel Executed 
	public virtual void InitPopupModelExecuted(InitPopupModelCommand command) {
	}
	// Command OnPopupLoadBaseAnim Executed 
	public virtual void OnPopupLoadBaseAnimExecuted(OnPopupLoadBaseAnimCommand command) {
	}
	// Command OnPopupLoadNewAnim Executed 
	public virtual void OnPopupLoadNewAnimExecuted(OnPopupLoadNewAnimCommand command) {
	}
	/// <summary>
	/// Fires OnConfirmYes with no Argument; every parameterless Execute method below follows the
	/// same pattern.
	/// </summary>
	public virtual void ExecuteOnConfirmYes() {
		PopupStrengthenCommon.OnConfirmYes.OnNext(new OnConfirmYesCommand() {
			Sender = PopupStrengthenCommon,
		});
	}
	public virtual void ExecuteOnConfirmNo() {
		PopupStrengthenCommon.OnConfirmNo.OnNext(new OnConfirmNoCommand() {
			Sender = PopupStrengthenCommon,
		});
	}
	public virtual void ExecuteInitPopupModel() {
		PopupStrengthenCommon.InitPopupModel.OnNext(new InitPopupModelCommand() {
			Sender = PopupStrengthenCommon,
		});
	}
	public virtual void ExecuteOnPopupLoadBaseAnim() {
		PopupStrengthenCommon.OnPopupLoadBaseAnim.OnNext(new OnPopupLoadBaseAnimCommand() {
			Sender = PopupStrengthenCommon,
		});
	}
	public virtual void ExecuteOnPopupLoadNewAnim() {
		PopupStrengthenCommon.OnPopupLoadNewAnim.OnNext(new OnPopupLoadNewAnimCommand() {
			Sender = PopupStrengthenCommon,
		});
	}
	/// <summary>
	/// These overloads also set the command's Argument to the given hero animation view model,
	/// which may be null.
	/// </summary>
	public virtual void ExecuteOnPopupLoadBaseAnim(HeroAnimationViewModel arg) {
		PopupStrengthenCommon.OnPopupLoadBaseAnim.OnNext(new OnPopupLoadBaseAnimCommand(){Argument = arg, Sender = PopupStrengthenCommon});
	}
	public virtual void ExecuteOnPopupLoadNewAnim(HeroAnimationViewModel arg) {
		PopupStrengthenCommon.OnPopupLoadNewAnim.OnNext(new OnPopupLoadNewAnimCommand(){Argument = arg, Sender = PopupStrengthenCommon});
	}
}
