/*
 * Links a ReviewHeroesViewModel to inspector settings. InitializeViewModel fills ReviewHero from
 * the view placed in the _ReviewHero slot. Bind, gated by the _Bind* toggles, subscribes an empty
 * overridable hook to each of three commands and to the ReviewHero property. The Execute methods
 * publish new commands with this view model as Sender, and one overload also carries a
 * HeroIconViewModel as Argument.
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

public class ReviewHeroesViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _ReviewHero;
    /// <summary>
    /// Passed to BindProperty as its only-when-changed argument for ReviewHero.
    /// </summary>
    [HideInInspector]
    
    [SerializeField]
    
    
    [FormerlySerializedAs("_ReviewHeroonlyWhenChanged")]
    [UFGroup("ReviewHero")]
    protected bool _ReviewHeroOnlyWhenChanged;
    /// <summary>
    /// When cleared, Bind skips the subscription, so OnClickHeroReviewExecuted is not called
    /// through it.
    /// </summary>
    [HideInInspector]
    
    
    
    [UFToggleGroup("OnClickHeroReview")]
    public bool _BindOnClickHeroReview = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("OnLoadHeroesCompleted")]
    public bool _BindOnLoadHeroesCompleted = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("ReloadReviewHeroes")]
    public bool _BindReloadReviewHeroes = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("ReviewHero")]
    public bool _BindReviewHero = true;
    
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    public override Type ViewModelType
    {
        get { return typeof(ReviewHeroesViewModel); }
    }
    public ReviewHeroesViewModel ReviewHeroes
    {
        get { return (ReviewHeroesViewModel)ViewModelObject; }
    }
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var viewModel = ((ReviewHeroesViewModel)model);
        // A view whose view model is not a HeroAnimationViewModel yields null through the as cast,
        // just like an empty slot.
        viewModel.ReviewHero = this._ReviewHero == null ? null : ViewService.FetchViewModel(this._ReviewHero) as HeroAnimationViewModel;
        
    }
    
    public override void Bind()
    {
        base.Bind();
        
        if (_BindOnClickHeroReview)
        {
            // BindCommandExecuted subscribes the hook to the command itself rather than to a
            // button. Clicks therefore come in only through ExecuteOnClickHeroReview or other code
            // that publishes on the command.
            ViewBindings.BindCommandExecuted(this, this.ReviewHeroes.OnClickHeroReview, OnClickHeroReviewExecuted);
        }
        if (_BindOnLoadHeroesCompleted)
        {
            ViewBindings.BindCommandExecuted(this, this.ReviewHeroes.OnLoadHeroesCompleted, OnLoadHeroesCompletedExecuted);
        }
        if (_BindReloadReviewHeroes)
        {
            ViewBindings.BindCommandExecuted(this, this.ReviewHeroes.ReloadReviewHeroes, ReloadReviewHeroesExecuted);
        }
        if (_BindReviewHero)
        {
            ViewBindings.BindProperty(this, this.ReviewHeroes.ReviewHeroProperty, ReviewHeroChanged, _ReviewHeroOnlyWhenChanged);
        }
    
    }
    //Command Executed Methods
    public virtual void OnClickHeroReviewExecuted(OnClickHeroReviewCommand command)
    {
    }
    
    public virtual void OnLoadHeroesCompletedExecuted(OnLoadHeroesCompletedCommand command)
    {
    }
    
    public virtual void ReloadReviewHeroesExecuted(ReloadReviewHeroesCommand command)
    {
    }
    
    
    
    //View Model Change Executions
    public virtual void ReviewHeroChanged (HeroAnimationViewModel arg1)
    {
    }
    
    
    
    //Command Execute Methods
    public virtual void ExecuteOnLoadHeroesCompleted()
    {
        // Sets only Sender, leaving Argument at its default.
        ReviewHeroes.OnLoadHeroesCompleted.OnNext(new OnLoadHeroesCompletedCommand() { Sender = ReviewHeroes});
    }
    public virtual void ExecuteOnClickHeroReview()
    {
        ReviewHeroes.OnClickHeroReview.OnNext(new OnClickHeroReviewCommand() { Sender = ReviewHeroes});
    }
    public virtual void ExecuteReloadReviewHeroes()
    {
        ReviewHeroes.ReloadReviewHeroes.OnNext(new ReloadReviewHeroesCommand() { Sender = ReviewHeroes});
    }
    /// <summary>
    /// Overload for a click on one hero icon: the icon's view model goes out as Argument. The
    /// parameterless version above leaves Argument unset.
    /// </summary>
    public virtual void ExecuteOnClickHeroReview(HeroIconViewModel arg)
    {
        ReviewHeroes.OnClickHeroReview.OnNext(new OnClickHeroReviewCommand() { Sender = ReviewHeroes, Argument = arg});
    }

}
