/*
 * Connects a GachaHeroAnimViewModel to a Unity view. Four hidden serialized fields seed the
 * model's TextChar, IsSpecial, ShowAnim and IsMulti in InitializeViewModel. Bind then subscribes
 * an empty virtual handler to each of those properties, but only where that property's _Bind
 * toggle is set. Three Execute methods push commands into the model's streams, with the model as
 * Sender; subclasses fill in the handlers and call the Execute methods.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using uFrame.IOC;
public class GachaHeroAnimViewBase : ViewBase {
    
    #region Fields
    /// <summary>
    /// Inspector seed values, each copied once into the view model property of the same name during
    /// InitializeViewModel; later changes to these fields do not reach the model through any code
    /// here.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _TextChar;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _IsSpecial;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _ShowAnim;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _IsMulti;
    #endregion

    #region Availables Properties and Triggers
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    
    
    // Start IProvideBindings Implementation
    
    public override Type ViewModelType {
        get {
            return typeof(GachaHeroAnimViewModel);
        }
    }
    
    /// <summary>
    /// Typed shortcut over ViewModelObject. The cast returns null before a model is attached and
    /// throws InvalidCastException if a model of another type is attached, so Bind and the Execute
    /// methods need a GachaHeroAnimViewModel in place.
    /// </summary>
    public GachaHeroAnimViewModel GachaHeroAnim {
        get {
            return ((GachaHeroAnimViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Runs base initialization first and then sets the four properties from the inspector values,
    /// so a model created for this view starts from what the scene or prefab stored; the cast
    /// throws if the model is another type.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var viewModel = ((GachaHeroAnimViewModel)(model));
        viewModel.TextChar = this._TextChar;
        viewModel.IsSpecial = this._IsSpecial;
        viewModel.ShowAnim = this._ShowAnim;
        viewModel.IsMulti = this._IsMulti;
    }
    
    // Start IBindableView Implementation
    public override void Bind() {
        base.Bind();
        // Each property has its own toggle, so turning one off in data leaves only that handler
        // unsubscribed while the others still bind. The OnlyWhenChanged flag is passed to
        // BindProperty unchanged.
        if (_BindShowAnim) {
            this.BindProperty(this.GachaHeroAnim.ShowAnimProperty, this.ShowAnimChanged, _ShowAnimOnlyWhenChanged);
        }
        if (_BindTextChar) {
            this.BindProperty(this.GachaHeroAnim.TextCharProperty, this.TextCharChanged, _TextCharOnlyWhenChanged);
        }
        if (_BindIsMulti) {
            this.BindProperty(this.GachaHeroAnim.IsMultiProperty, this.IsMultiChanged, _IsMultiOnlyWhenChanged);
        }
        if (_BindIsSpecial) {
            this.BindProperty(this.GachaHeroAnim.IsSpecialProperty, this.IsSpecialChanged, _IsSpecialOnlyWhenChanged);
        }
    }
    #endregion

    #region Commands
    
    // Start ICommandBinder Implementation
    [HideInInspector()]
    [UFToggleGroup("ShowAnim")]
    public bool _BindShowAnim = true;
    /// <summary>
    /// FormerlySerializedAs lets data saved under the lowercase 'onlyWhenChanged' spelling load
    /// into this field; the other three OnlyWhenChanged fields do the same.
    /// </summary>
    [UFGroup("ShowAnim")]
    [SerializeField]
    [FormerlySerializedAs("_ShowAnimonlyWhenChanged")]
    [HideInInspector()]
    protected bool _ShowAnimOnlyWhenChanged;
    [HideInInspector()]
    [UFToggleGroup("TextChar")]
    public bool _BindTextChar = true;
    [FormerlySerializedAs("_TextCharonlyWhenChanged")]
    [SerializeField]
    [HideInInspector()]
    [UFGroup("TextChar")]
    protected bool _TextCharOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField]
    [FormerlySerializedAs("_IsMultionlyWhenChanged")]
    [UFGroup("IsMulti")]
    protected bool _IsMultiOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField]
    [FormerlySerializedAs("_IsSpecialonlyWhenChanged")]
    [UFGroup("IsSpecial")]
    protected bool _IsSpecialOnlyWhenChanged;
    [UFToggleGroup("IsMulti")]
    [HideInInspector()]
    public bool _BindIsMulti = true;
    [HideInInspector()]
    [UFToggleGroup("IsSpecial")]
    public bool _BindIsSpecial = true;
    /// <summary>
    /// Empty hooks that Bind attaches to the matching properties; override them to react, each
    /// taking a value of its property's type.
    /// </summary>
    public virtual void ShowAnimChanged(bool arg1) {
    }
    
    public virtual void TextCharChanged(string arg1) {
    }
    
    public virtual void IsMultiChanged(bool arg1) {
    }
    
    public virtual void IsSpecialChanged(bool arg1) {
    }
    
    /// <summary>
    /// Builds a new command on each call, with Sender set to the current view model, and hands it
    /// to the model's OpenGachaDone stream through OnNext; the two methods after it follow the same
    /// pattern for their own streams.
    /// </summary>
    public virtual void ExecuteOpenGachaDone() {
        this.GachaHeroAnim.OpenGachaDone.OnNext(new OpenGachaDoneCommand() {
            Sender = this.GachaHeroAnim});
    }
    
    public virtual void ExecuteLoadGachaHeroDone() {
        this.GachaHeroAnim.LoadGachaHeroDone.OnNext(new LoadGachaHeroDoneCommand() {
            Sender = this.GachaHeroAnim});
    }
    
    public virtual void ExecuteInviBackButton() {
        this.GachaHeroAnim.InviBackButton.OnNext(new InviBackButtonCommand() {
            Sender = this.GachaHeroAnim});
    }
    #endregion
}
