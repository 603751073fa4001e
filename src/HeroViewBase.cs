/*
 * Holds a hero's stats and identity as serialized view fields and seeds HeroViewModel from them.
 * InitializeViewModel copies all eighteen fields into the model after base initialization. Bind
 * adds nothing beyond the base binding, and the class has no property handlers, toggles or
 * commands. As a result, later changes to the model are not shown through this class.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

public class HeroViewBase : uFrame.MVVM.Views.ViewBase {

    /// <summary>
    /// Seed values hidden from the default inspector. Within this class they are read only by
    /// InitializeViewModel, so changing them after initialization leaves an existing model
    /// untouched.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _MasterId;

    /// <summary>
    /// The combat stats and percentages are floats and are copied as stored, with no scaling,
    /// clamping or validation here.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _HP;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _PATK;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _MATK;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _DEF;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _SPD;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _CounterPercent;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _CritPercent;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _LethalPercent;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _EXP;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Level;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _MaxLevel;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroType _HeroType;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _IconId;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Name;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Rarity;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsInDeck;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _UserHeroId;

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
            return typeof(HeroViewModel);
        }
    }
    
    /// <summary>
    /// Typed accessor for the bound model. It throws InvalidCastException if another view model
    /// type is bound and returns null before a model is assigned.
    /// </summary>
    public HeroViewModel Hero
    {
        get
        {
            return (HeroViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        // The cast throws if the framework passes another view model type. The values that follow
        // are copied one to one: for example, a serialized _HP of 120 gives the new model HP 120.
        var modelCasted = (HeroViewModel)model;
                    modelCasted.MasterId = this._MasterId;
                    modelCasted.HP = this._HP;
                    modelCasted.PATK = this._PATK;
                    modelCasted.MATK = this._MATK;
                    modelCasted.DEF = this._DEF;
                    modelCasted.SPD = this._SPD;
                    modelCasted.CounterPercent = this._CounterPercent;
                    modelCasted.CritPercent = this._CritPercent;
                    modelCasted.LethalPercent = this._LethalPercent;
                    modelCasted.EXP = this._EXP;
                    modelCasted.Level = this._Level;
                    modelCasted.MaxLevel = this._MaxLevel;
                    modelCasted.HeroType = this._HeroType;
                    modelCasted.IconId = this._IconId;
                    modelCasted.Name = this._Name;
                    modelCasted.Rarity = this._Rarity;
                    modelCasted.IsInDeck = this._IsInDeck;
                    modelCasted.UserHeroId = this._UserHeroId;
    }
    
    /// <summary>
    /// Only the base binding runs; no HeroViewModel property is subscribed, so overriding Bind is
    /// the place to add reactions.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        
    }
    
    #region Virtual Property Setters
    #endregion
    #region Virtual Execute Commands
    #endregion
}
