/*
 * Connects a hero-in-bag view to its HeroInBagViewModel through uFrame's MVVM bindings.
 * InitializeViewModel copies the hidden serialized inspector values into the view model. Bind then
 * subscribes each of the seven properties to an empty virtual handler, which a subclass overrides
 * to update the visuals. A per-property _Bind flag decides whether that subscription is made at
 * all, and each binding is given its OnlyWhenChanged flag. The Execute methods send the view
 * model's three commands back through it, each tagged with the view model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

public class HeroInBagViewBase : uFrame.MVVM.Views.ViewBase {

    /// <summary>
    /// Seed values for the view model, saved by Unity but hidden from the default inspector. Within
    /// this class they are read only by InitializeViewModel, so editing them after initialization
    /// does not change an existing model.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Name;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public long _Icon;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Rarity;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Level;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroType _Type;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroInBagType _InBagType;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Index;
    
    /// <summary>
    /// Passed as the last argument of the matching BindProperty call in Bind. FormerlySerializedAs
    /// lets values saved under the older lower-case field name still load, so changing that string
    /// would drop data already stored in scenes and prefabs.
    /// </summary>
    [UFGroup("Name")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_NameonlyWhenChanged")]
	protected bool _NameOnlyWhenChanged;
	
	[UFGroup("Icon")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_IcononlyWhenChanged")]
	protected bool _IconOnlyWhenChanged;
	
	[UFGroup("Level")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_LevelonlyWhenChanged")]
	protected bool _LevelOnlyWhenChanged;
	
	[UFGroup("Rarity")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_RarityonlyWhenChanged")]
	protected bool _RarityOnlyWhenChanged;
	
	[UFGroup("Type")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_TypeonlyWhenChanged")]
	protected bool _TypeOnlyWhenChanged;
	
	[UFGroup("InBagType")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_InBagTypeonlyWhenChanged")]
	protected bool _InBagTypeOnlyWhenChanged;
	
	[UFGroup("Index")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_IndexonlyWhenChanged")]
	protected bool _IndexOnlyWhenChanged;
	
    /// <summary>
    /// When false, Bind makes no subscription for this property, so its Changed handler is never
    /// called by this view. Every toggle defaults to true.
    /// </summary>
    [UFToggleGroup("Name")]
	[HideInInspector]
	public bool _BindName = true;
	
	[UFToggleGroup("Icon")]
	[HideInInspector]
	public bool _BindIcon = true;
	
	[UFToggleGroup("Level")]
	[HideInInspector]
	public bool _BindLevel = true;
	
	[UFToggleGroup("Rarity")]
	[HideInInspector]
	public bool _BindRarity = true;
	
	[UFToggleGroup("Type")]
	[HideInInspector]
	public bool _BindType = true;
	
	[UFToggleGroup("InBagType")]
	[HideInInspector]
	public bool _BindInBagType = true;
	
	[UFToggleGroup("Index")]
	[HideInInspector]
	public bool _BindIndex = true;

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
            return typeof(HeroInBagViewModel);
        }
    }
    
    /// <summary>
    /// Typed access to the bound model. The cast throws InvalidCastException if ViewModelObject
    /// holds another view model type, and it returns null when no model is set, so Bind and the
    /// Execute methods need a model in place before they dereference it.
    /// </summary>
    public HeroInBagViewModel HeroInBag
    {
        get
        {
            return (HeroInBagViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        // Base initialization runs first, then the seven serialized values overwrite the model's
        // properties. For example, a prefab with _Level set to 5 starts its model at Level 5.
        var modelCasted = (HeroInBagViewModel)model;
                    modelCasted.Name = this._Name;
                    modelCasted.Icon = this._Icon;
                    modelCasted.Rarity = this._Rarity;
                    modelCasted.Level = this._Level;
                    modelCasted.Type = this._Type;
                    modelCasted.InBagType = this._InBagType;
                    modelCasted.Index = this._Index;
    }
    
    /// <summary>
    /// Binds the view model's properties to this view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        
        // Each block hooks one property to its virtual handler. The handlers are empty here, so a
        // binding has no visible effect unless a subclass overrides the handler.
        if (this._BindName)
        {
            this.BindProperty(HeroInBag.NameProperty, NameChanged, this._NameOnlyWhenChanged);
        }
        
        if (this._BindIcon)
        {
            this.BindProperty(HeroInBag.IconProperty, IconChanged, this._IconOnlyWhenChanged);
        }
        
        if (this._BindLevel)
        {
            this.BindProperty(HeroInBag.LevelProperty, LevelChanged, this._LevelOnlyWhenChanged);
        }
        
        if (this._BindRarity)
        {
            this.BindProperty(HeroInBag.RarityProperty, RarityChanged, this._RarityOnlyWhenChanged);
        }
        
        if (this._BindType)
        {
            this.BindProperty(HeroInBag.TypeProperty, TypeChanged, this._TypeOnlyWhenChanged);
        }
        
        if (this._BindInBagType)
        {
            this.BindProperty(HeroInBag.InBagTypeProperty, InBagTypeChanged, this._InBagTypeOnlyWhenChanged);
        }
        
        if (this._BindIndex)
        {
            this.BindProperty(HeroInBag.IndexProperty, IndexChanged, this._IndexOnlyWhenChanged);
        }
        
    }
    
    #region Virtual Property Setters
    
    /// <summary>
    /// Empty hooks invoked by the bindings in Bind, with the new property value as arg1.
    /// </summary>
    public virtual void NameChanged(string arg1)
    {
    }
    
    public virtual void IconChanged(long arg1)
    {
    }
    
    public virtual void LevelChanged(int arg1)
    {
    }
    
    public virtual void RarityChanged(int arg1)
    {
    }
    
    public virtual void TypeChanged(HeroType arg1)
    {
    }
    
    public virtual void InBagTypeChanged(HeroInBagType arg1)
    {
    }
    
    public virtual void IndexChanged(int arg1)
    {
    }
    
    #endregion
    
    #region Virtual Execute Commands
    /// <summary>
    /// Builds a new command for each call, sets Sender to the current view model and pushes it into
    /// the view model's command stream with OnNext. Whatever subscribes to ClickHeroInBag handles
    /// it.
    /// </summary>
    public virtual void ExecuteClickHeroInBag()
    {
        HeroInBag.ClickHeroInBag.OnNext(new ClickHeroInBagCommand(){ Sender = HeroInBag});
    }
    
    public virtual void ExecuteLoadHeroInBag()
    {
        HeroInBag.LoadHeroInBag.OnNext(new LoadHeroInBagCommand(){ Sender = HeroInBag});
    }
    
    public virtual void ExecuteLoadHeroInBagDone()
    {
        HeroInBag.LoadHeroInBagDone.OnNext(new LoadHeroInBagDoneCommand(){ Sender = HeroInBag});
    }
    #endregion
}
