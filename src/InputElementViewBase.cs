/*
 * Base view for a single input field, mapped to InputElementViewModel, the element type of
 * InputDialogViewModel.Inputs. InitializeViewModel copies content type, value, character limit,
 * placeholder and name into the model. Bind ties Value to an InputField and Name and PlaceHolder
 * to Text components, and routes CharacterLimit, ContentType and the SubmitInput command to
 * overridable handlers. ExecuteSubmitInput publishes that command.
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

public class InputElementViewBase : ViewBase {

		/// <summary>
		/// Start values copied unconditionally into the model. _CharacterLimit and _ContentType
		/// reach the UI only through their change handlers, which are empty here.
		/// </summary>
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public InputField.ContentType _ContentType;
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public string _Value;
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public int _CharacterLimit;
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public string _PlaceHolder;
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public string _Name;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFGroup("CharacterLimit"), UnityEngine.SerializeField(), UnityEngine.Serialization.FormerlySerializedAs("_CharacterLimitonlyWhenChanged")]  protected bool _CharacterLimitOnlyWhenChanged;
		/// <summary>
		/// The one InputField target. It is bound with BindInputFieldToProperty rather than the
		/// Text bindings used for Name and PlaceHolder.
		/// </summary>
		[uFrame.MVVM.Attributes.UFGroup("Value"), UnityEngine.HideInInspector, UnityEngine.SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_Valueinput")] protected InputField _ValueInput;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFGroup("Name"), UnityEngine.SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_Nameinput")] protected Text _NameInput;
		[UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("PlaceHolder"), UnityEngine.HideInInspector, UnityEngine.Serialization.FormerlySerializedAs("_PlaceHolderinput")] protected Text _PlaceHolderInput;
		[UnityEngine.SerializeField, UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFGroup("ContentType"), UnityEngine.Serialization.FormerlySerializedAs("_ContentTypeonlyWhenChanged")]  protected bool _ContentTypeOnlyWhenChanged;
		/// <summary>
		/// Each flag defaults to true and gates one binding in Bind.
		/// </summary>
		[uFrame.MVVM.Attributes.UFToggleGroup("SubmitInput"), UnityEngine.HideInInspector]  public bool _BindSubmitInput = true;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("CharacterLimit")]  public bool _BindCharacterLimit = true;
		[uFrame.MVVM.Attributes.UFToggleGroup("Value"), UnityEngine.HideInInspector]  public bool _BindValue = true;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("Name")]  public bool _BindName = true;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("PlaceHolder")]  public bool _BindPlaceHolder = true;
		[uFrame.MVVM.Attributes.UFToggleGroup("ContentType"), UnityEngine.HideInInspector]  public bool _BindContentType = true;
		    public override string DefaultIdentifier {
			    get {
					return base.DefaultIdentifier;
				}
			}
			public override System.Type ViewModelType {
				get {
					return typeof(InputElementViewModel);
				}
				}
			/// <summary>
			/// Typed cast of ViewModelObject, used by every binding in Bind; throws if another
			/// model type is attached.
			/// </summary>
			public InputElementViewModel InputElement {
				get {
					return ((InputElementViewModel)(this.ViewModelObject));
				}
			}
			protected override void InitializeViewModel( ViewModel model ) {
				base.InitializeViewModel(model);
				var vHost = ((InputElementViewModel)(model));
				vHost.ContentType = _ContentType;
				vHost.Value = _Value;
				vHost.CharacterLimit = _CharacterLimit;
				vHost.PlaceHolder = _PlaceHolder;
				vHost.Name = _Name;
			  }
  		public  override void Bind () {
  		base.Bind();
		if (_BindSubmitInput) {
		ViewBindings.BindCommandExecuted(this, InputElement.SubmitInput, SubmitInputExecuted);
		}
		if (_BindCharacterLimit) {
		ViewBindings.BindProperty( this ,InputElement.CharacterLimitProperty, CharacterLimitChanged,_CharacterLimitOnlyWhenChanged);
		}
		if (_BindValue) {
			    // Value is the only property bound to an InputField, and it has no separate change
			    // handler in this class.
			    this.BindInputFieldToProperty( _ValueInput, InputElement.ValueProperty);
		}
		if (_BindName) {
			    this.BindTextToProperty( _NameInput, InputElement.NameProperty);
		}
		if (_BindPlaceHolder) {
			    this.BindTextToProperty( _PlaceHolderInput, InputElement.PlaceHolderProperty);
		}
		if (_BindContentType) {
		// ContentType and CharacterLimit are not applied to _ValueInput by this class. A subclass
		// that overrides their handlers receives each value.
		ViewBindings.BindProperty( this ,InputElement.ContentTypeProperty, ContentTypeChanged,_ContentTypeOnlyWhenChanged);
		}
  		}

		/// <summary>
		/// Empty hooks for subclasses, called by the bindings above.
		/// </summary>
		public virtual void SubmitInputExecuted(SubmitInputCommand command) {
		}

		public virtual void CharacterLimitChanged(System.Int32 arg1) {
		}

		public virtual void ContentTypeChanged(InputField.ContentType arg1) {
		}
		/// <summary>
		/// Publishes a new SubmitInputCommand with this element's model as Sender. It reaches
		/// SubmitInputExecuted when _BindSubmitInput is set.
		/// </summary>
		public virtual void ExecuteSubmitInput(){
			InputElement.SubmitInput.OnNext( new SubmitInputCommand{ Sender = InputElement } );

		}
}
