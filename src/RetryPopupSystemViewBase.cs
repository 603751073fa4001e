/*
 * Extends the popup view with a status code and a yes-button caption for a retry popup.
 * InitializeViewModel first runs the inherited setup, then copies the two inspector values onto
 * the RetryPopupSystemViewModel. Bind keeps the inherited bindings and adds StatusCodeChanged and
 * TextYesChanged when their _Bind flags are set. The Execute methods feed ShowRetry and ClickRetry
 * commands into the view model's streams, with the view model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;

public class RetryPopupSystemViewBase : PopupSystemView {
    [HideInInspector, SerializeField, UFGroup("View Model Properties")]
    public string _StatusCode;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string _TextYes;
    [HideInInspector, FormerlySerializedAs("_StatusCodeonlyWhenChanged"), UFGroup("StatusCode"), SerializeField]
    protected bool _StatusCodeOnlyWhenChanged;
    [SerializeField, UFGroup("TextYes"), FormerlySerializedAs("_TextYesonlyWhenChanged"), HideInInspector]
    protected bool _TextYesOnlyWhenChanged;
    [UFToggleGroup("StatusCode"), HideInInspector]
    public bool _BindStatusCode = true;
    [HideInInspector, UFToggleGroup("TextYes")]
    public bool _BindTextYes = true;
        //Inputs
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// The RetryPopupSystem getter and InitializeViewModel cast to this same type, so a model
        /// of any other type makes them throw.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(RetryPopupSystemViewModel);
            }
        }

        public RetryPopupSystemViewModel RetryPopupSystem {
            get {
              return ((RetryPopupSystemViewModel)(ViewModelObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            // The base call comes first, so the inherited initialization runs before the retry
            // fields are set.
            base.InitializeViewModel(model);
            var viewModel = ((RetryPopupSystemViewModel)(model));
            viewModel.StatusCode = _StatusCode;
            viewModel.TextYes = _TextYes;
        }

        /// <summary>
        /// This class is used to generate the bindings for the RetryPopupSystem.  Extend this class instead of modifying it.
        /// </summary>
        public override void Bind() {
            //Inputs
            base.Bind();
            if ( _BindStatusCode) {
            ViewBindings.BindProperty(this, RetryPopupSystem.StatusCodeProperty, StatusCodeChanged, _StatusCodeOnlyWhenChanged);
            }
            if ( _BindTextYes) {
            ViewBindings.BindProperty(this, RetryPopupSystem.TextYesProperty, TextYesChanged, _TextYesOnlyWhenChanged);
            }
            //Outputs
        }

        /// <summary>
        /// Update the ui when StatusCode is changed
        /// </summary>
        public virtual void StatusCodeChanged(string arg1) { }
        /// <summary>
        /// Update the ui when TextYes is changed
        /// </summary>
        public virtual void TextYesChanged(string arg1) { }


        public virtual void ExecuteShowRetry() {
          RetryPopupSystem.ShowRetry.OnNext(new ShowRetryCommand() {Sender = this.RetryPopupSystem, });
        }

        /// <summary>
        /// Clicks go through their own ClickRetry stream, separate from ShowRetry.
        /// </summary>
        public virtual void ExecuteClickRetry() {
          RetryPopupSystem.ClickRetry.OnNext(new ClickRetryCommand() {Sender = this.RetryPopupSystem, });
        }

        /// <summary>
        /// This overload forwards an OpenRetryPopupCommand as the Argument of the ShowRetry
        /// command; the parameterless version leaves Argument unset.
        /// </summary>
        public virtual void ExecuteShowRetry(OpenRetryPopupCommand arg) {
          RetryPopupSystem.ShowRetry.OnNext(new ShowRetryCommand() {Sender = this.RetryPopupSystem, Argument = arg });
        }

}
