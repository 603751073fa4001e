/*
 * Base view for the hero review popup. InitializeViewModel resolves two serialized scene views to
 * their view models: a HeroIconViewModel for CurrentHero and a HeroBoxViewModel for HeroBox. Bind
 * subscribes HeroBoxChanged to the HeroBox property only, so CurrentHero is set once and never
 * bound here. Three triggers push play-review, close and load-all-hero commands into the model's
 * command streams.
 */
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;

public class PopupHeroesReviewViewBase : ViewBase {
    /// <summary>
    /// A scene view whose model becomes CurrentHero; unlike HeroBox, it has no binding flags.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public ViewBase _CurrentHero;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public ViewBase _HeroBox;
    
    /// <summary>
    /// Only-when-changed flag for the HeroBox binding; older data saved under the lowercase name
    /// still loads into it.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("HeroBox")]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HeroBoxonlyWhenChanged")]
    [UnityEngine.HideInInspector]
    protected bool _HeroBoxOnlyWhenChanged;

    /// <summary>
    /// When false, HeroBoxChanged is never subscribed.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("HeroBox")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public bool _BindHeroBox = true;

    public override string DefaultIdentifier { 
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType { 
        get {
            return  typeof(PopupHeroesReviewViewModel);
        }
    }

    public PopupHeroesReviewViewModel PopupHeroesReview { 
        get {
            return ((PopupHeroesReviewViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        PopupHeroesReviewViewModel ctx = ((PopupHeroesReviewViewModel)(model));
        // Each reference resolves through ViewService.FetchViewModel and an "as" cast, so a
        // missing view and a model of another type both give null.
        ctx.CurrentHero = ( ( this._CurrentHero == null )? null : ( ( ViewService.FetchViewModel(this._CurrentHero) as HeroIconViewModel )));
        ctx.HeroBox = ( ( this._HeroBox == null )? null : ( ( ViewService.FetchViewModel(this._HeroBox) as HeroBoxViewModel )));
    }

    public override void Bind() {
        base.Bind();
        if (this._BindHeroBox) {
            ViewBindings.BindProperty(this, this.PopupHeroesReview.HeroBoxProperty, this.HeroBoxChanged, this._HeroBoxOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty hook that runs with each pushed HeroBox model while the binding is on.
    /// </summary>
    public virtual void HeroBoxChanged(HeroBoxViewModel arg1) {
    }

    #region Execute Commands
    public virtual void ExecutePlayReview() {
        this.PopupHeroesReview.PlayReview.OnNext(new PlayReviewCommand() {
                    Sender = this.PopupHeroesReview});
    }
    
    public virtual void ExecuteClosePopupHeroesReview() {
        this.PopupHeroesReview.ClosePopupHeroesReview.OnNext(new ClosePopupHeroesReviewCommand() {
                    Sender = this.PopupHeroesReview});
    }
    
    /// <summary>
    /// LoadAllHero carries no argument; the command only names this model as Sender.
    /// </summary>
    public virtual void ExecuteLoadAllHero() {
        this.PopupHeroesReview.LoadAllHero.OnNext(new LoadAllHeroCommand() {
                    Sender = this.PopupHeroesReview});
    }
    #endregion
}
