/*
 * Base view for a loading screen shown before battle. InitializeViewModel copies the serialized
 * CurrentProcess and CompleteProcess counts into the LoadingForBattleViewModel. It also resolves
 * the serialized hero view to that view's HeroAnimationViewModel. Bind then subscribes
 * CompleteProcessChanged, HeroLoadingChanged and CurrentProcessChanged to the matching model
 * properties, each unless its _Bind flag is off. The Execute methods push commands asking the
 * model to load the hero animation or the loading data, the latter with or without a
 * LoadingBattleType.
 */
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;

public class LoadingForBattleViewBase : ViewBase {
    /// <summary>
    /// Seeds the model's CurrentProcess when the model is initialized; later changes to this field
    /// are not applied.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public int _CurrentProcess;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public int _CompleteProcess;

    /// <summary>
    /// A scene view whose view model becomes the model's HeroLoading; when it is left empty,
    /// HeroLoading is set to null.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [HideInInspector]
    public ViewBase _HeroLoading;
    
    /// <summary>
    /// One of three only-when-changed flags, one per bound property. Each keeps values saved under
    /// its older lowercase name through FormerlySerializedAs.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CompleteProcessonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("CompleteProcess")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _CompleteProcessOnlyWhenChanged;

    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HeroLoadingonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("HeroLoading")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _HeroLoadingOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("CurrentProcess")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentProcessonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _CurrentProcessOnlyWhenChanged;

    /// <summary>
    /// The three _Bind flags decide independently whether Bind subscribes each handler.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("CompleteProcess")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public bool _BindCompleteProcess = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("HeroLoading")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public bool _BindHeroLoading = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentProcess")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public bool _BindCurrentProcess = true;

    public override string DefaultIdentifier { 
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType { 
        get {
            return  typeof(LoadingForBattleViewModel);
        }
    }

    public LoadingForBattleViewModel LoadingForBattle { 
        get {
            return ((LoadingForBattleViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        LoadingForBattleViewModel ctx = ((LoadingForBattleViewModel)(model));
        ctx.CurrentProcess = this._CurrentProcess;
        ctx.CompleteProcess = this._CompleteProcess;
        // If _HeroLoading is set but its fetched model is not a HeroAnimationViewModel, the "as"
        // cast yields null, so HeroLoading ends up null exactly as with no view.
        ctx.HeroLoading = ( ( this._HeroLoading == null )? null : ( ( ViewService.FetchViewModel(this._HeroLoading) as HeroAnimationViewModel )));
    }

    public override void Bind() {
        base.Bind();
        // Subscriptions are made in this order: complete count, hero, then current count.
        if (this._BindCompleteProcess) {
            ViewBindings.BindProperty(this, this.LoadingForBattle.CompleteProcessProperty, this.CompleteProcessChanged, this._CompleteProcessOnlyWhenChanged);
        }
        if (this._BindHeroLoading) {
            ViewBindings.BindProperty(this, this.LoadingForBattle.HeroLoadingProperty, this.HeroLoadingChanged, this._HeroLoadingOnlyWhenChanged);
        }
        if (this._BindCurrentProcess) {
            ViewBindings.BindProperty(this, this.LoadingForBattle.CurrentProcessProperty, this.CurrentProcessChanged, this._CurrentProcessOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty hooks, one per bound property, for subclasses to override.
    /// </summary>
    public virtual void CompleteProcessChanged(int arg1) {
    }
    
    public virtual void HeroLoadingChanged(HeroAnimationViewModel arg1) {
    }
    
    public virtual void CurrentProcessChanged(int arg1) {
    }

    #region Execute Commands
    public virtual void ExecuteLoadHeroAnimationLoading() {
        this.LoadingForBattle.LoadHeroAnimationLoading.OnNext(new LoadHeroAnimationLoadingCommand() {
                    Sender = this.LoadingForBattle});
    }
    
    public virtual void ExecuteLoadDataForLoading() {
        this.LoadingForBattle.LoadDataForLoading.OnNext(new LoadDataForLoadingCommand() {
                    Sender = this.LoadingForBattle});
    }

    /// <summary>
    /// Sends the same command as the parameterless overload but sets arg as its Argument; the other
    /// overload leaves Argument unset.
    /// </summary>
    public virtual void ExecuteLoadDataForLoading(LoadingBattleType arg) {
        this.LoadingForBattle.LoadDataForLoading.OnNext(new LoadDataForLoadingCommand() {
                    Sender = this.LoadingForBattle,
                    Argument = arg});
    }
    #endregion
}
