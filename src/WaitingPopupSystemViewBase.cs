/*
 * Extends the popup view with Lock and Transparent flags for a waiting popup. After the inherited
 * initialization, the inspector values for both are copied onto the WaitingPopupSystemViewModel.
 * Bind adds LockChanged and TransparentChanged to the inherited bindings, skipping each when its
 * _Bind flag is false. Both ExecuteShowWaiting overloads push a ShowWaitingCommand, with the view
 * model as sender, into the ShowWaiting stream; one also carries an OpenWaitingPopupCommand as its
 * Argument.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;

public class WaitingPopupSystemViewBase : PopupSystemView {
    /// <summary>
    /// Both are false unless set in the inspector; they are the values the view model starts with.
    /// </summary>
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public bool _Lock;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public bool _Transparent;
    [HideInInspector, FormerlySerializedAs("_LockonlyWhenChanged"), SerializeField, UFGroup("Lock")]
    protected bool _LockOnlyWhenChanged;
    [HideInInspector, UFGroup("Transparent"), FormerlySerializedAs("_TransparentonlyWhenChanged"), SerializeField]
    protected bool _TransparentOnlyWhenChanged;
    [HideInInspector, UFToggleGroup("Lock")]
    public bool _BindLock = true;
    [HideInInspector, UFToggleGroup("Transparent")]
    public bool _BindTransparent = true;
        //Inputs
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// The WaitingPopupSystem getter and InitializeViewModel cast to this same type, so a model
        /// of any other type makes them throw.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(WaitingPopupSystemViewModel);
            }
        }

        public WaitingPopupSystemViewModel WaitingPopupSystem {
            get {
              return ((WaitingPopupSystemViewModel)(ViewModelObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var viewModel = ((WaitingPopupSystemViewModel)(model));
            viewModel.Lock = _Lock;
            viewModel.Transparent = _Transparent;
        }

        /// <summary>
        /// This class is used to generate the bindings for the WaitingPopupSystem.  Extend this class instead of modifying it.
        /// </summary>
        public override void Bind() {
            //Inputs
            base.Bind();
            // These are bound after base.Bind(), so the inherited property hooks are subscribed
            // before these two.
            if ( _BindLock) {
            ViewBindings.BindProperty(this, WaitingPopupSystem.LockProperty, LockChanged, _LockOnlyWhenChanged);
            }
            if ( _BindTransparent) {
            ViewBindings.BindProperty(this, WaitingPopupSystem.TransparentProperty, TransparentChanged, _TransparentOnlyWhenChanged);
            }
            //Outputs
        }

        /// <summary>
        /// Update the ui when Lock is changed
        /// </summary>
        public virtual void LockChanged(bool arg1) { }
        /// <summary>
        /// Update the ui when Transparent is changed
        /// </summary>
        public virtual void TransparentChanged(bool arg1) { }


        public virtual void ExecuteShowWaiting() {
          WaitingPopupSystem.ShowWaiting.OnNext(new ShowWaitingCommand() {Sender = this.WaitingPopupSystem, });
        }

        public virtual void ExecuteShowWaiting(OpenWaitingPopupCommand arg) {
          WaitingPopupSystem.ShowWaiting.OnNext(new ShowWaitingCommand() {Sender = this.WaitingPopupSystem, Argument = arg });
        }

}
