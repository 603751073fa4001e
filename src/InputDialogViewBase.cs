/*
 * Base view for an input dialog, mapped to InputDialogViewModel. InitializeViewModel copies five
 * serialized values into the model. Bind then wires the title, message and button captions to Text
 * components, the Inputs collection to child views made per InputElementViewModel, and the
 * SubmitAllInput and ReloadInputDialog commands to overridable handlers. The Execute methods at
 * the end publish those two commands, so a subclass can both trigger them and react to them.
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
using UnityEngine.UI;
using uFrame.MVVM.Attributes;

public class InputDialogViewBase : ViewBase {

		/// <summary>
		/// Start values copied into the model by InitializeViewModel. The dialog's strings then
		/// reach the UI through the Text bindings in Bind.
		/// </summary>
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public string _TextSumit;
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public bool _LockUntilFinishInput;
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public string _Message;
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public string _Title;
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public string _TextCancel;
		[uFrame.MVVM.Attributes.UFGroup("LockUntilFinishInput"), UnityEngine.HideInInspector, UnityEngine.SerializeField(), UnityEngine.Serialization.FormerlySerializedAs("_LockUntilFinishInputonlyWhenChanged")]  protected bool _LockUntilFinishInputOnlyWhenChanged;
		[UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("TextSumit"), UnityEngine.HideInInspector, UnityEngine.Serialization.FormerlySerializedAs("_TextSumitonlyWhenChanged")]  protected bool _TextSumitOnlyWhenChanged;
		/// <summary>
		/// UI Text targets for the string properties, each bound in Bind through
		/// BindTextToProperty.
		/// </summary>
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFGroup("TextSumit"), UnityEngine.SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_TextSumitinput")] protected Text _TextSumitInput;
		/// <summary>
		/// _InputsParent and _InputsViewFirst are handed straight to BindToViewCollection for the
		/// Inputs collection, and are not read anywhere else.
		/// </summary>
		[uFrame.MVVM.Attributes.UFGroup("Inputs"), UnityEngine.Serialization.FormerlySerializedAs("_Inputsparent"), UnityEngine.HideInInspector, UnityEngine.SerializeField()]  protected Transform _InputsParent;
		[uFrame.MVVM.Attributes.UFGroup("Inputs"), UnityEngine.Serialization.FormerlySerializedAs("_InputsviewFirst"), UnityEngine.HideInInspector, UnityEngine.SerializeField()]  protected bool _InputsViewFirst;
		[UnityEngine.HideInInspector, UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("TextCancel"), UnityEngine.Serialization.FormerlySerializedAs("_TextCancelinput")] protected Text _TextCancelInput;
		[UnityEngine.HideInInspector, UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("Title"), UnityEngine.Serialization.FormerlySerializedAs("_Titleinput")] protected Text _TitleInput;
		[uFrame.MVVM.Attributes.UFGroup("TextCancel"), UnityEngine.HideInInspector, UnityEngine.Serialization.FormerlySerializedAs("_TextCancelonlyWhenChanged"), UnityEngine.SerializeField()]  protected bool _TextCancelOnlyWhenChanged;
		[UnityEngine.HideInInspector, UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("Message"), UnityEngine.Serialization.FormerlySerializedAs("_Messageinput")] protected Text _MessageInput;
		/// <summary>
		/// All _Bind flags default to true. _BindTextSumit and _BindTextCancel each gate two
		/// bindings, a change handler and a Text binding, so clearing either flag drops both.
		/// </summary>
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("SubmitAllInput")]  public bool _BindSubmitAllInput = true;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("LockUntilFinishInput")]  public bool _BindLockUntilFinishInput = true;
		[uFrame.MVVM.Attributes.UFToggleGroup("TextSumit"), UnityEngine.HideInInspector]  public bool _BindTextSumit = true;
		[uFrame.MVVM.Attributes.UFToggleGroup("Inputs"), UnityEngine.HideInInspector]  public bool _BindInputs = true;
		[uFrame.MVVM.Attributes.UFToggleGroup("TextCancel"), UnityEngine.HideInInspector]  public bool _BindTextCancel = true;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("Title")]  public bool _BindTitle = true;
		[uFrame.MVVM.Attributes.UFToggleGroup("Message"), UnityEngine.HideInInspector]  public bool _BindMessage = true;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("ReloadInputDialog")]  public bool _BindReloadInputDialog = true;
		    public override string DefaultIdentifier {
			    get {
					return base.DefaultIdentifier;
				}
			}
			public override System.Type ViewModelType {
				get {
					return typeof(InputDialogViewModel);
				}
				}
			public InputDialogViewModel InputDialog {
				get {
					return ((InputDialogViewModel)(this.ViewModelObject));
				}
			}
			/// <summary>
			/// Assigns each of the five values unconditionally, replacing whatever the model held
			/// before this call.
			/// </summary>
			protected override void InitializeViewModel( ViewModel model ) {
				base.InitializeViewModel(model);
				var vHost = ((InputDialogViewModel)(model));
				vHost.TextSumit = _TextSumit;
				vHost.LockUntilFinishInput = _LockUntilFinishInput;
				vHost.Message = _Message;
				vHost.Title = _Title;
				vHost.TextCancel = _TextCancel;
			  }
  		public  override void Bind () {
  		base.Bind();
		if (_BindSubmitAllInput) {
		// SubmitAllInputExecuted runs when this command executes; ExecuteSubmitAllInput below is
		// one way to execute it.
		ViewBindings.BindCommandExecuted(this, InputDialog.SubmitAllInput, SubmitAllInputExecuted);
		}
		if (_BindLockUntilFinishInput) {
		ViewBindings.BindProperty( this ,InputDialog.LockUntilFinishInputProperty, LockUntilFinishInputChanged,_LockUntilFinishInputOnlyWhenChanged);
		}
		if (_BindTextSumit) {
		ViewBindings.BindProperty( this ,InputDialog.TextSumitProperty, TextSumitChanged,_TextSumitOnlyWhenChanged);
		}
		if (_BindTextSumit) {
			    // The same property drives both TextSumitChanged above and the _TextSumitInput
			    // Text component.
			    this.BindTextToProperty( _TextSumitInput, InputDialog.TextSumitProperty);
		}
		if (_BindInputs) {
			// For each InputElementViewModel in Inputs, InputsCreateView builds a view, with
			// _InputsParent passed as the parent. InputsAdded and InputsRemoved then receive each
			// view as it is added or removed.
			this.BindToViewCollection<InputElementViewModel>(InputDialog.Inputs, InputsCreateView, InputsAdded, InputsRemoved, _InputsParent, _InputsViewFirst);
		}
		if (_BindTextCancel) {
			    this.BindTextToProperty( _TextCancelInput, InputDialog.TextCancelProperty);
		}
		if (_BindTitle) {
			    // Title and Message get only Text bindings; unlike TextCancel, they have no change
			    // handler.
			    this.BindTextToProperty( _TitleInput, InputDialog.TitleProperty);
		}
		if (_BindTextCancel) {
		ViewBindings.BindProperty( this ,InputDialog.TextCancelProperty, TextCancelChanged,_TextCancelOnlyWhenChanged);
		}
		if (_BindMessage) {
			    this.BindTextToProperty( _MessageInput, InputDialog.MessageProperty);
		}
		if (_BindReloadInputDialog) {
		ViewBindings.BindCommandExecuted(this, InputDialog.ReloadInputDialog, ReloadInputDialogExecuted);
		}
  		}

		public virtual void SubmitAllInputExecuted(SubmitAllInputCommand command) {
		}

		/// <summary>
		/// Empty hooks for subclasses, called with each value or command from the bindings in Bind.
		/// </summary>
		public virtual void LockUntilFinishInputChanged(bool arg1) {
		}

		public virtual void TextSumitChanged(System.String arg1) {
		}
		/// <summary>
		/// Default factory for Inputs: InstantiateView builds a view for the given element model.
		/// Override it to choose a different view per input.
		/// </summary>
		public virtual ViewBase InputsCreateView(ViewModel viewModel) {
				return base.InstantiateView(viewModel);
		}
		/// <summary>
		/// Empty hooks that receive each created or removed element view.
		/// </summary>
		public virtual void InputsAdded(ViewBase view) {
		}
		public virtual void InputsRemoved(ViewBase view) {
		}

		public virtual void TextCancelChanged(System.String arg1) {
		}

		public virtual void ReloadInputDialogExecuted(ReloadInputDialogCommand command) {
		}
		/// <summary>
		/// Publishes a new command with the dialog model as Sender and no argument.
		/// </summary>
		public virtual void ExecuteReloadInputDialog(){
			InputDialog.ReloadInputDialog.OnNext( new ReloadInputDialogCommand{ Sender = InputDialog } );

		}
		public virtual void ExecuteSubmitAllInput(){
			InputDialog.SubmitAllInput.OnNext( new SubmitAllInputCommand{ Sender = InputDialog } );

		}
}
