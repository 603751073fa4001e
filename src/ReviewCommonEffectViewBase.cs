/*
 * Connects a ReviewCommonEffectViewModel to settings made in the Unity inspector.
 * InitializeViewModel sets the model's Hero and CurrentEffect from the view models of views placed
 * in the inspector slots. Bind, gated by the _Bind* toggles, sends property changes to overridable
 * hooks, ties the home button to the CommonEffectToHome command, and mirrors the Effects
 * collection as child views. The Execute methods publish new commands whose Sender is this view
 * model.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class ReviewCommonEffectViewBase : ViewBase
{
    /// <summary>
    /// Another view whose view model becomes CurrentEffect at initialization. If the slot is left
    /// empty, CurrentEffect is set to null.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _CurrentEffect;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _Hero;
    [HideInInspector]
    
    [SerializeField]
    
    
    [FormerlySerializedAs("_HeroonlyWhenChanged")]
    [UFGroup("Hero")]
    protected bool _HeroOnlyWhenChanged;
    /// <summary>
    /// Passed to BindProperty as its only-when-changed argument for CurrentEffect.
    /// FormerlySerializedAs lets Unity load values saved under the older field name.
    /// </summary>
    [SerializeField]
    
    
    [FormerlySerializedAs("_CurrentEffectonlyWhenChanged")]
    [HideInInspector]
    [UFGroup("CurrentEffect")]
    protected bool _CurrentEffectOnlyWhenChanged;
    [SerializeField]
    
    
    [FormerlySerializedAs("_CommonEffectToHomebutton")]
    [HideInInspector]
    [UFGroup("CommonEffectToHome")]
    protected Button _CommonEffectToHomeButton;
    
    /// <summary>
    /// Transform that is handed unchanged to BindToViewCollection as the parent for views built
    /// from Effects items. _EffectsViewFirst is passed alongside it.
    /// </summary>
    [FormerlySerializedAs("_Effectsparent")]
    
    [SerializeField]
    
    [HideInInspector]
    [UFGroup("Effects")]
    protected Transform _EffectsParent;
    
    [UFGroup("Effects")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_EffectsviewFirst")]
    protected bool _EffectsViewFirst;
    /// <summary>
    /// When cleared, Bind skips the Hero binding, so HeroChanged is never reached through it.
    /// </summary>
    [HideInInspector]
    
    
    
    [UFToggleGroup("Hero")]
    public bool _BindHero = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("CurrentEffect")]
    public bool _BindCurrentEffect = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("CommonEffectToHome")]
    public bool _BindCommonEffectToHome = true;
    
    [UFToggleGroup("Effects")]
    [HideInInspector]
    public bool _BindEffects = true;
    
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    public override Type ViewModelType
    {
        get { return typeof(ReviewCommonEffectViewModel); }
    }
    public ReviewCommonEffectViewModel ReviewCommonEffect
    {
        // Uses a direct cast, so a ViewModelObject of any other type throws InvalidCastException
        // instead of giving null.
        get { return (ReviewCommonEffectViewModel)ViewModelObject; }
    }
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var viewModel = ((ReviewCommonEffectViewModel)model);
        // The as cast gives null when the fetched view model is not a GameResourceViewModel. A
        // view of the wrong kind in the slot therefore leaves CurrentEffect null, the same result
        // as an empty slot.
        viewModel.CurrentEffect = this._CurrentEffect == null ? null : ViewService.FetchViewModel(this._CurrentEffect) as GameResourceViewModel;
        viewModel.Hero = this._Hero == null ? null : ViewService.FetchViewModel(this._Hero) as HeroAnimationViewModel;
        
    }
    
    public override void Bind()
    {
        base.Bind();
        
        if (_BindHero)
        {
            ViewBindings.BindProperty(this, this.ReviewCommonEffect.HeroProperty, HeroChanged, _HeroOnlyWhenChanged);
        }
        if (_BindCurrentEffect)
        {
            ViewBindings.BindProperty(this, this.ReviewCommonEffect.CurrentEffectProperty, CurrentEffectChanged, _CurrentEffectOnlyWhenChanged);
        }
        if (_BindCommonEffectToHome)
        {
            // The button field is passed exactly as it is, so assign _CommonEffectToHomeButton
            // whenever this toggle is on.
            UGUIExtensions.BindButtonToCommand(this, _CommonEffectToHomeButton, this.ReviewCommonEffect.CommonEffectToHome);
        }
        
        if (_BindEffects)
        {
            // EffectsCreateView builds the view for each item. EffectsAdded and EffectsRemoved
            // receive those views as items join or leave Effects.
            ViewBindings.BindToViewCollection(this, this.ReviewCommonEffect.Effects, EffectsCreateView, EffectsAdded, EffectsRemoved, _EffectsParent, _EffectsViewFirst);
        }
    
    }
    //View Model Change Executions
    public virtual void HeroChanged (HeroAnimationViewModel arg1)
    {
    }
    
    public virtual void CurrentEffectChanged (GameResourceViewModel arg1)
    {
    }
    
    
    //Collection Bindings    
    public virtual ViewBase EffectsCreateView(ViewModel viewModel)
    {
        // The base version passes the item's view model to ViewBase.InstantiateView. Override this
        // to build a different view per item.
        return base.InstantiateView(viewModel);
    }
    public virtual void EffectsAdded(ViewBase view)
    {
    }
    public virtual void EffectsRemoved(ViewBase view)
    {
    }
    //Command Execute Methods
    public virtual void ExecuteReloadReviewCommonEffect()
    {
        // Bind connects no button to ReloadReviewCommonEffect, so this command is raised only when
        // this method is called.
        ReviewCommonEffect.ReloadReviewCommonEffect.OnNext(new ReloadReviewCommonEffectCommand() { Sender = ReviewCommonEffect});
    }
    public virtual void ExecuteCommonEffectToHome()
    {
        ReviewCommonEffect.CommonEffectToHome.OnNext(new CommonEffectToHomeCommand() { Sender = ReviewCommonEffect});
    }

}
