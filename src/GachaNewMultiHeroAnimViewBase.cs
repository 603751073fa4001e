/*
 * Shows the HeroeAnimations collection of a GachaNewMultiHeroAnimViewModel as child views and
 * listens for its LoadNewMultiHeroDone command. Bind wires the collection through
 * BindToViewCollection, with factory, add and remove callbacks that can be overridden and a parent
 * transform. It also registers LoadNewMultiHeroDoneExecuted on the same command stream that
 * ExecuteLoadNewMultiHeroDone feeds. Two further Execute methods push load and initialize
 * commands.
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
public class GachaNewMultiHeroAnimViewBase : ViewBase {
    
    #region Fields
    /// <summary>
    /// The parent transform and viewFirst flag go unchanged into BindToViewCollection;
    /// FormerlySerializedAs loads data saved under the lowercase names.
    /// </summary>
    [FormerlySerializedAs("_HeroeAnimationsparent")]
    [SerializeField]
    [HideInInspector()]
    [UFGroup("HeroeAnimations")]
    protected Transform _HeroeAnimationsParent;
    [UFGroup("HeroeAnimations")]
    [SerializeField]
    [FormerlySerializedAs("_HeroeAnimationsviewFirst")]
    [HideInInspector()]
    protected bool _HeroeAnimationsViewFirst;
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
            return typeof(GachaNewMultiHeroAnimViewModel);
        }
    }
    
    public GachaNewMultiHeroAnimViewModel GachaNewMultiHeroAnim {
        get {
            return ((GachaNewMultiHeroAnimViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    // Start IBindableView Implementation
    public override void Bind() {
        base.Bind();
        if (_BindHeroeAnimations) {
            this.BindToViewCollection(this.GachaNewMultiHeroAnim.HeroeAnimations, this.HeroeAnimationsCreateView, this.HeroeAnimationsAdded, this.HeroeAnimationsRemoved, _HeroeAnimationsParent, _HeroeAnimationsViewFirst);
        }
        // Subscribes the hook to LoadNewMultiHeroDone only when its toggle is set; this is the one
        // command that this view both sends and listens to.
        if (_BindLoadNewMultiHeroDone) {
            this.BindCommandExecuted(this.GachaNewMultiHeroAnim.LoadNewMultiHeroDone, this.LoadNewMultiHeroDoneExecuted);
        }
    }
    #endregion

    #region Commands
    
    // Start ICommandBinder Implementation
    [UFToggleGroup("HeroeAnimations")]
    [HideInInspector()]
    public bool _BindHeroeAnimations = true;
    [HideInInspector()]
    [UFToggleGroup("LoadNewMultiHeroDone")]
    public bool _BindLoadNewMultiHeroDone = true;
    /// <summary>
    /// The default factory creates one view per collection item with InstantiateView; override it
    /// to choose the view.
    /// </summary>
    public virtual ViewBase HeroeAnimationsCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }
    
    public virtual void HeroeAnimationsAdded(ViewBase view) {
    }
    
    public virtual void HeroeAnimationsRemoved(ViewBase view) {
    }
    
    public virtual void LoadNewMultiHeroDoneExecuted(LoadNewMultiHeroDoneCommand command) {
    }
    
    /// <summary>
    /// Sends a new command, with the model as Sender, into LoadNewMultiHeroDone, the same stream
    /// that Bind attached LoadNewMultiHeroDoneExecuted to; with the toggle on, this call is one way
    /// that hook is reached.
    /// </summary>
    public virtual void ExecuteLoadNewMultiHeroDone() {
        this.GachaNewMultiHeroAnim.LoadNewMultiHeroDone.OnNext(new LoadNewMultiHeroDoneCommand() {
            Sender = this.GachaNewMultiHeroAnim});
    }
    
    public virtual void ExecuteLoadNewMultiHero() {
        this.GachaNewMultiHeroAnim.LoadNewMultiHero.OnNext(new LoadNewMultiHeroCommand() {
            Sender = this.GachaNewMultiHeroAnim});
    }
    
    public virtual void ExecuteInitializeNewMultiHero() {
        this.GachaNewMultiHeroAnim.InitializeNewMultiHero.OnNext(new InitializeNewMultiHeroCommand() {
            Sender = this.GachaNewMultiHeroAnim});
    }
    #endregion
}
