/*
 * Connects a ShowNewHeroViewModel to a view that holds a reference to a hero animation view.
 * InitializeViewModel turns that view into its HeroAnimationViewModel through ViewService. Bind
 * observes the model's HeroAnimation property and its CloseShowNewHero command through empty hooks
 * that can be overridden. ExecuteCloseShowNewHero pushes that command into the model with the
 * model as Sender.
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
public class ShowNewHeroViewBase : ViewBase {
    
    #region Fields
    /// <summary>
    /// A reference to another view; only its view model, fetched in InitializeViewModel, reaches
    /// the model.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public ViewBase _HeroAnimation;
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
            return typeof(ShowNewHeroViewModel);
        }
    }
    
    public ShowNewHeroViewModel ShowNewHero {
        get {
            return ((ShowNewHeroViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var viewModel = ((ShowNewHeroViewModel)(model));
        // The result is null when no view is assigned, in which case FetchViewModel is skipped. It
        // is also null when the fetched model is not a HeroAnimationViewModel, because 'as'
        // returns null rather than throwing.
        viewModel.HeroAnimation = this._HeroAnimation == null? null : ViewService.FetchViewModel(this._HeroAnimation) as HeroAnimationViewModel;
    }
    
    // Start IBindableView Implementation
    public override void Bind() {
        base.Bind();
        if (_BindCloseShowNewHero) {
            // Binds the command before the property; each has its own toggle, and both default to
            // true.
            this.BindCommandExecuted(this.ShowNewHero.CloseShowNewHero, this.CloseShowNewHeroExecuted);
        }
        if (_BindHeroAnimation) {
            this.BindProperty(this.ShowNewHero.HeroAnimationProperty, this.HeroAnimationChanged, _HeroAnimationOnlyWhenChanged);
        }
    }
    #endregion

    #region Commands
    
    // Start ICommandBinder Implementation
    [UFToggleGroup("CloseShowNewHero")]
    [HideInInspector()]
    public bool _BindCloseShowNewHero = true;
    [HideInInspector()]
    [UFGroup("HeroAnimation")]
    [FormerlySerializedAs("_HeroAnimationonlyWhenChanged")]
    [SerializeField]
    protected bool _HeroAnimationOnlyWhenChanged;
    [UFToggleGroup("HeroAnimation")]
    [HideInInspector()]
    public bool _BindHeroAnimation = true;
    public virtual void CloseShowNewHeroExecuted(CloseShowNewHeroCommand command) {
    }
    
    /// <summary>
    /// May receive null, following the two null cases in InitializeViewModel.
    /// </summary>
    public virtual void HeroAnimationChanged(HeroAnimationViewModel arg1) {
    }
    
    public virtual void ExecuteCloseShowNewHero() {
        this.ShowNewHero.CloseShowNewHero.OnNext(new CloseShowNewHeroCommand() {
            Sender = this.ShowNewHero});
    }
    #endregion
}
