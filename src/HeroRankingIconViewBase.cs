/*
 * Binds a ranking entry made of a number, a rank and a hero icon to HeroRankingIconViewModel.
 * InitializeViewModel seeds the model from serialized fields and turns the referenced icon view
 * into its view model. Bind then attaches each of the three properties to an empty virtual
 * handler, and each attachment can be switched off with its _Bind flag. This view exposes no
 * commands.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

public class HeroRankingIconViewBase : uFrame.MVVM.Views.ViewBase {

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Num;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroRank _HeroRank;
    
    /// <summary>
    /// Reference to the hero icon view. InitializeViewModel stores that view's view model in
    /// HeroIcon, not the view itself.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _HeroIcon;
    
    [UFGroup("Num")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_NumonlyWhenChanged")]
	protected bool _NumOnlyWhenChanged;
	
	[UFGroup("HeroIcon")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HeroIcononlyWhenChanged")]
	protected bool _HeroIconOnlyWhenChanged;
	
	[UFGroup("HeroRank")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HeroRankonlyWhenChanged")]
	protected bool _HeroRankOnlyWhenChanged;
	
    [UFToggleGroup("Num")]
	[HideInInspector]
	public bool _BindNum = true;
	
	[UFToggleGroup("HeroIcon")]
	[HideInInspector]
	public bool _BindHeroIcon = true;
	
	[UFToggleGroup("HeroRank")]
	[HideInInspector]
	public bool _BindHeroRank = true;

    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType
    {
        get
        {
            return typeof(HeroRankingIconViewModel);
        }
    }
    
    public HeroRankingIconViewModel HeroRankingIcon
    {
        get
        {
            return (HeroRankingIconViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var modelCasted = (HeroRankingIconViewModel)model;
                    modelCasted.Num = this._Num;
                    modelCasted.HeroRank = this._HeroRank;
                    // A null reference short-circuits to null. The as cast also gives null when
                    // the fetched view model is not a HeroIconViewModel, so a wrongly typed
                    // reference leaves HeroIcon unset rather than throwing.
                    modelCasted.HeroIcon = this._HeroIcon == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._HeroIcon) as HeroIconViewModel;
    }
    
    /// <summary>
    /// Binds the view model's properties to this view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        
        // Each binding passes its OnlyWhenChanged flag through, and a false _Bind flag skips that
        // property entirely.
        if (this._BindNum)
        {
            this.BindProperty(HeroRankingIcon.NumProperty, NumChanged, this._NumOnlyWhenChanged);
        }
        
        if (this._BindHeroIcon)
        {
            this.BindProperty(HeroRankingIcon.HeroIconProperty, HeroIconChanged, this._HeroIconOnlyWhenChanged);
        }
        
        if (this._BindHeroRank)
        {
            this.BindProperty(HeroRankingIcon.HeroRankProperty, HeroRankChanged, this._HeroRankOnlyWhenChanged);
        }
        
    }
    
    #region Virtual Property Setters
    
    /// <summary>
    /// Empty hooks that the bindings above call with the new value; subclasses override them to
    /// react.
    /// </summary>
    public virtual void NumChanged(int arg1)
    {
    }
    
    public virtual void HeroIconChanged(HeroIconViewModel arg1)
    {
    }
    
    public virtual void HeroRankChanged(HeroRank arg1)
    {
    }
    
    #endregion
    #region Virtual Execute Commands
    #endregion
}
