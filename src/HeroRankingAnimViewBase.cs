/*
 * Binds a ranking entry that holds a hero animation, a number and a rank to
 * HeroRankingAnimViewModel. InitializeViewModel seeds the model from serialized fields and
 * resolves the referenced animation view to its view model. Bind then attaches the three
 * properties to empty virtual handlers for subclasses to fill in, each gated by its _Bind flag.
 * This view exposes no commands.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

public class HeroRankingAnimViewBase : uFrame.MVVM.Views.ViewBase {

    /// <summary>
    /// Scene reference to another view. InitializeViewModel stores that view's view model in
    /// HeroAnim, not the view itself.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _HeroAnim;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Num;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroRank _HeroRank;
    
    [UFGroup("HeroRank")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HeroRankonlyWhenChanged")]
	protected bool _HeroRankOnlyWhenChanged;
	
	[UFGroup("HeroAnim")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HeroAnimonlyWhenChanged")]
	protected bool _HeroAnimOnlyWhenChanged;
	
	[UFGroup("Num")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_NumonlyWhenChanged")]
	protected bool _NumOnlyWhenChanged;
	
    [UFToggleGroup("HeroRank")]
	[HideInInspector]
	public bool _BindHeroRank = true;
	
	[UFToggleGroup("HeroAnim")]
	[HideInInspector]
	public bool _BindHeroAnim = true;
	
	[UFToggleGroup("Num")]
	[HideInInspector]
	public bool _BindNum = true;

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
            return typeof(HeroRankingAnimViewModel);
        }
    }
    
    public HeroRankingAnimViewModel HeroRankingAnim
    {
        get
        {
            return (HeroRankingAnimViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var modelCasted = (HeroRankingAnimViewModel)model;
                    // A missing reference yields null without calling FetchViewModel. A fetched
                    // view model that is not a HeroAnimationViewModel also becomes null through
                    // the as cast, so HeroAnim can be null in either case.
                    modelCasted.HeroAnim = this._HeroAnim == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._HeroAnim) as HeroAnimationViewModel;
                    modelCasted.Num = this._Num;
                    modelCasted.HeroRank = this._HeroRank;
    }
    
    /// <summary>
    /// Binds the view model's properties to this view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        
        // Properties are bound in this order, which differs from the field order. Each call passes
        // the matching OnlyWhenChanged flag.
        if (this._BindHeroAnim)
        {
            this.BindProperty(HeroRankingAnim.HeroAnimProperty, HeroAnimChanged, this._HeroAnimOnlyWhenChanged);
        }
        
        if (this._BindNum)
        {
            this.BindProperty(HeroRankingAnim.NumProperty, NumChanged, this._NumOnlyWhenChanged);
        }
        
        if (this._BindHeroRank)
        {
            this.BindProperty(HeroRankingAnim.HeroRankProperty, HeroRankChanged, this._HeroRankOnlyWhenChanged);
        }
        
    }
    
    #region Virtual Property Setters
    
    /// <summary>
    /// Empty hooks called by the bindings in Bind with the new value; override them to update the
    /// display.
    /// </summary>
    public virtual void HeroRankChanged(HeroRank arg1)
    {
    }
    
    public virtual void HeroAnimChanged(HeroAnimationViewModel arg1)
    {
    }
    
    public virtual void NumChanged(int arg1)
    {
    }
    
    #endregion
    #region Virtual Execute Commands
    #endregion
}
