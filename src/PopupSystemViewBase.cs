/*
 * Connects a popup view to a PopupSystemViewModel. InitializeViewModel copies the inspector-set
 * values for Content, Title and TextAlign into the view model. Bind subscribes the empty virtual
 * hooks TitleChanged, TextAlignChanged and ContentChanged to the matching view-model properties,
 * each only when its _Bind flag is on. Subclasses override these hooks to update the UI. They call
 * the Execute methods to push show or hide commands, tagged with the view model as sender, into
 * its command streams.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;

public class PopupSystemViewBase : ViewBase {
    /// <summary>
    /// Hidden serialized starting values; they reach the view model only through
    /// InitializeViewModel.
    /// </summary>
    [HideInInspector, SerializeField, UFGroup("View Model Properties")]
    public string _Content;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string _Title;
    [HideInInspector, UFGroup("View Model Properties"), SerializeField]
    public TextAlign _TextAlign;
    /// <summary>
    /// Each OnlyWhenChanged flag is passed unchanged as the last argument of its BindProperty call.
    /// FormerlySerializedAs lets data saved under the lowercase "only" name still load into this
    /// field.
    /// </summary>
    [HideInInspector, FormerlySerializedAs("_TitleonlyWhenChanged"), UFGroup("Title"), SerializeField]
    protected bool _TitleOnlyWhenChanged;
    [UFGroup("TextAlign"), FormerlySerializedAs("_TextAlignonlyWhenChanged"), SerializeField, HideInInspector]
    protected bool _TextAlignOnlyWhenChanged;
    [HideInInspector, FormerlySerializedAs("_ContentonlyWhenChanged"), SerializeField, UFGroup("Content")]
    protected bool _ContentOnlyWhenChanged;
    /// <summary>
    /// Defaults to true; setting a flag false makes Bind skip that property, so this class never
    /// wires its hook.
    /// </summary>
    [HideInInspector, UFToggleGroup("Title")]
    public bool _BindTitle = true;
    [UFToggleGroup("TextAlign"), HideInInspector]
    public bool _BindTextAlign = true;
    [UFToggleGroup("Content"), HideInInspector]
    public bool _BindContent = true;
        //Inputs
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType {
            get {
                return typeof(PopupSystemViewModel);
            }
        }

        public PopupSystemViewModel PopupSystem {
            get {
              // Explicit cast, so a view model of any other type throws InvalidCastException on
              // each access.
              return ((PopupSystemViewModel)(ViewModelObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var viewModel = ((PopupSystemViewModel)(model));
            viewModel.Content = _Content;
            viewModel.Title = _Title;
            viewModel.TextAlign = _TextAlign;
        }

        /// <summary>
        /// This class is used to generate the bindings for the PopupSystem.  Extend this class instead of modifying it.
        /// </summary>
        public override void Bind() {
            //Inputs
            base.Bind();
            if ( _BindTitle) {
            ViewBindings.BindProperty(this, PopupSystem.TitleProperty, TitleChanged, _TitleOnlyWhenChanged);
            }
            if ( _BindTextAlign) {
            ViewBindings.BindProperty(this, PopupSystem.TextAlignProperty, TextAlignChanged, _TextAlignOnlyWhenChanged);
            }
            if ( _BindContent) {
            ViewBindings.BindProperty(this, PopupSystem.ContentProperty, ContentChanged, _ContentOnlyWhenChanged);
            }
            //Outputs
        }

        /// <summary>
        /// Update the ui when Title is changed
        /// </summary>
        public virtual void TitleChanged(string arg1) { }
        /// <summary>
        /// Update the ui when TextAlign is changed
        /// </summary>
        public virtual void TextAlignChanged(TextAlign arg1) { }
        /// <summary>
        /// Update the ui when Content is changed
        /// </summary>
        public virtual void ContentChanged(string arg1) { }


        public virtual void ExecuteShowPopupSystem() {
          // Builds a fresh command with no argument on every call; subscribers of the
          // ShowPopupSystem stream receive it.
          PopupSystem.ShowPopupSystem.OnNext(new ShowPopupSystemCommand() {Sender = this.PopupSystem, });
        }

        public virtual void ExecuteHidePopupSystem() {
          PopupSystem.HidePopupSystem.OnNext(new HidePopupSystemCommand() {Sender = this.PopupSystem, });
        }

}
