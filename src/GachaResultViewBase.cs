/*
 * Base view for a gacha result screen built on uFrame MVVM. It maps itself to
 * GachaResultViewModel, seeds that model from inspector fields and subscribes overridable handlers
 * to the model's properties and commands. Bind reads the model through the GachaResult property,
 * so a model of that type must be attached before Bind runs. Subclasses override the empty
 * handlers to react, and call the Execute methods to push commands back into the model.
 */
using System;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;
using uFrame.MVVM.Attributes;

public class GachaResultViewBase : ViewBase {

		/// <summary>
		/// Scene reference to another view. InitializeViewModel turns its model into
		/// GachaAnimation; if the reference is left unassigned, the property is set to null.
		/// </summary>
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public ViewBase _GachaAnimation;
		/// <summary>
		/// Passed to BindProperty as the change-only option for the GachaAnimation binding, and
		/// read nowhere else.
		/// </summary>
		[UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("GachaAnimation"), UnityEngine.HideInInspector, UnityEngine.Serialization.FormerlySerializedAs("_GachaAnimationonlyWhenChanged")]  protected bool _GachaAnimationOnlyWhenChanged;

		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public GachaResultStep _State;
		[UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("State"), UnityEngine.HideInInspector, UnityEngine.Serialization.FormerlySerializedAs("_StateonlyWhenChanged")] protected bool _StateOnlyWhenChanged;

		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public ViewBase _Pack;
		[UnityEngine.SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_PackonlyWhenChanged"), UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFGroup("Pack")]  protected bool _PackOnlyWhenChanged;
		/// <summary>
		/// Each _Bind flag below gates one subscription in Bind. All default to true, so clearing
		/// one in the inspector leaves that handler unsubscribed.
		/// </summary>
		[uFrame.MVVM.Attributes.UFToggleGroup("GachaAnimation"), UnityEngine.HideInInspector]  public bool _BindGachaAnimation = true;
		[uFrame.MVVM.Attributes.UFToggleGroup("SetupGachaConfirm"), UnityEngine.HideInInspector]  public bool _BindSetupGachaConfirm = true;
		[uFrame.MVVM.Attributes.UFToggleGroup("LoadGachaAnimationDone"), UnityEngine.HideInInspector]  public bool _BindLoadGachaAnimationDone = true;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("State")]  public bool _BindState = true;
		[uFrame.MVVM.Attributes.UFToggleGroup("Pack"), UnityEngine.HideInInspector]  public bool _BindPack = true;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("ShowGachaResult")]  public bool _BindShowGachaResult = true;
		    public override string DefaultIdentifier {
			    get {
					return base.DefaultIdentifier;
				}
			}
			public override System.Type ViewModelType {
				get {
					return typeof(GachaResultViewModel);
				}
				}
			/// <summary>
			/// Typed cast of ViewModelObject, used by every subscription in Bind. The cast throws
			/// if the attached model is some other type.
			/// </summary>
			public GachaResultViewModel GachaResult {
				get {
					return ((GachaResultViewModel)(this.ViewModelObject));
				}
			}
			/// <summary>
			/// Copies serialized inspector values into the model. For the two view references,
			/// FetchViewModel looks up the referenced view's model. The as cast yields null when
			/// that model is not the expected type, so a reference to the wrong kind of view leaves
			/// the property null without an error.
			/// </summary>
			protected override void InitializeViewModel( ViewModel model ) {
				base.InitializeViewModel(model);
				var vHost = ((GachaResultViewModel)(model));
				vHost.GachaAnimation = _GachaAnimation == null ? null : (ViewService.FetchViewModel(_GachaAnimation) as GachaAnimationViewModel);
				vHost.State = _State;
				vHost.Pack = _Pack == null ? null : (ViewService.FetchViewModel(_Pack) as GachaPackViewModel);
			  }
  		public  override void Bind () {
  		base.Bind();
		if (_BindGachaAnimation) {
		ViewBindings.BindProperty( this ,GachaResult.GachaAnimationProperty, GachaAnimationChanged,_GachaAnimationOnlyWhenChanged);
		}
		if (_BindSetupGachaConfirm) {
		// Subscribes SetupGachaConfirmExecuted to the model's SetupGachaConfirm command; both
		// ExecuteSetupGachaConfirm overloads below feed that same command.
		ViewBindings.BindCommandExecuted(this, GachaResult.SetupGachaConfirm, SetupGachaConfirmExecuted);
		}
		if (_BindLoadGachaAnimationDone) {
		ViewBindings.BindCommandExecuted(this, GachaResult.LoadGachaAnimationDone, LoadGachaAnimationDoneExecuted);
		}
		if (_BindState) {
		ViewBindings.BindProperty( this ,GachaResult.StateProperty, StateChanged,_StateOnlyWhenChanged);
		}
		if (_BindPack) {
		ViewBindings.BindProperty( this ,GachaResult.PackProperty, PackChanged,_PackOnlyWhenChanged);
		}
		if (_BindShowGachaResult) {
		ViewBindings.BindCommandExecuted(this, GachaResult.ShowGachaResult, ShowGachaResultExecuted);
		}
  		}

		/// <summary>
		/// Empty hooks for subclasses. Each receives the new value or the command object from the
		/// matching binding in Bind.
		/// </summary>
		public virtual void GachaAnimationChanged(GachaAnimationViewModel arg1) {
		}

		public virtual void SetupGachaConfirmExecuted(SetupGachaConfirmCommand command) {
		}

		public virtual void LoadGachaAnimationDoneExecuted(LoadGachaAnimationDoneCommand command) {
		}

		public virtual void StateChanged(GachaResultStep arg1) {
		}

		public virtual void PackChanged(GachaPackViewModel arg1) {
		}

		public virtual void ShowGachaResultExecuted(ShowGachaResultCommand command) {
		}
		/// <summary>
		/// Each Execute method publishes a new command on the model's subject, with the model
		/// itself as Sender.
		/// </summary>
		public virtual void ExecuteSetupGachaConfirm(){
			GachaResult.SetupGachaConfirm.OnNext( new SetupGachaConfirmCommand{ Sender = GachaResult } );

		}
		public virtual void ExecuteLoadGachaAnimationDone(){
			GachaResult.LoadGachaAnimationDone.OnNext( new LoadGachaAnimationDoneCommand{ Sender = GachaResult } );

		}
		/// <summary>
		/// StartGacha has no Executed binding in Bind, so none of this view's handlers runs when it
		/// fires.
		/// </summary>
		public virtual void ExecuteStartGacha(){
			GachaResult.StartGacha.OnNext( new StartGachaCommand{ Sender = GachaResult } );

		}
		public virtual void ExecuteShowGachaResult(){
			GachaResult.ShowGachaResult.OnNext( new ShowGachaResultCommand{ Sender = GachaResult } );

		}
	/// <summary>
	/// Same as the parameterless overload, but also sets arg as the command's Argument; the
	/// parameterless version leaves Argument unset.
	/// </summary>
	public virtual void ExecuteSetupGachaConfirm(ObjectParam arg )
	{
		GachaResult.SetupGachaConfirm.OnNext(  new SetupGachaConfirmCommand{ Sender = GachaResult, Argument = arg } );
	}
}
