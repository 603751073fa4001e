/*
 * Holds the observable state and commands of an exchange screen that offers equipment, hero and
 * avatar packs: seven single-value wrappers for the current selections and reward type, three pack
 * collections, and three parameterless signals. Bind builds every wrapper, collection and signal.
 * It must run before any value accessor such as CurrentEquip, or any Execute method, is used,
 * because those go through fields that are null until then. Each Execute method pushes a freshly
 * built command through its signal. FillCommands and FillProperties hand the signals and wrappers,
 * by name and with flags, to the lists the ViewModel base passes in.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class DungeonCommonExchangeViewModelBase : ViewModel
{
    
    /// <summary>
    /// Null until Bind assigns it; CurrentEquip and the other value accessors reach these wrapper
    /// fields through their wrapper properties.
    /// </summary>
    private P<EquipViewModel> _CurrentEquipProperty;
    
    private P<DungeonExchangePackViewModel> _CurrentAvatarPackProperty;
    
    private P<DungeonExchangePackViewModel> _CurrentEquipPackProperty;
    
    private P<HeroIconViewModel> _CurrentAvatarProperty;
    
    /// <summary>
    /// Holds a RewardType rather than a view model, which is why FillProperties registers it with
    /// its first flag false while the other six wrappers pass true.
    /// </summary>
    private P<RewardType> _CurrentTypeProperty;
    
    private P<DungeonExchangePackViewModel> _CurrentHeroPackProperty;
    
    private P<HeroDetailViewModel> _CurrentHeroProperty;
    
    /// <summary>
    /// All three pack collections share one element type, DungeonExchangePackViewModel, so which
    /// list a pack belongs to is decided only by the code that adds it.
    /// </summary>
    private ModelCollection<DungeonExchangePackViewModel> _EquipPacks;
    
    private ModelCollection<DungeonExchangePackViewModel> _HeroPacks;
    
    private ModelCollection<DungeonExchangePackViewModel> _AvatarPacks;
    
    /// <summary>
    /// Bind fills the three signal fields through their public virtual setters, whereas it writes
    /// the property wrappers and collections straight into their fields.
    /// </summary>
    private Signal<ExchangeDungeonCommonPackCommand> _ExchangeDungeonCommonPack;
    
    private Signal<UpdateDungeonCommonPacksCommand> _UpdateDungeonCommonPacks;
    
    private Signal<ReloadDungeonCommonExchangeCommand> _ReloadDungeonCommonExchange;
    
    /// <summary>
    /// Only forwards the id; no wrapper, collection or signal exists after construction, so Bind
    /// must run before any accessor or Execute method is used.
    /// </summary>
    public DungeonCommonExchangeViewModelBase(string id) 
            : 
            base(id)
    {
    }
    
    /// <summary>
    /// The setter replaces the wrapper object, not its value; Bind overwrites the field
    /// unconditionally, so a wrapper assigned before Bind does not survive it.
    /// </summary>
    [GenerateProperty()]
    public virtual P<EquipViewModel> CurrentEquipProperty
    {
        get
        {
            return this._CurrentEquipProperty;
        }
        set
        {
            this._CurrentEquipProperty = value;
        }
    }
    
    [GenerateProperty()]
    public virtual P<DungeonExchangePackViewModel> CurrentAvatarPackProperty
    {
        get
        {
            return this._CurrentAvatarPackProperty;
        }
        set
        {
            this._CurrentAvatarPackProperty = value;
        }
    }
    
    [GenerateProperty()]
    public virtual P<DungeonExchangePackViewModel> CurrentEquipPackProperty
    {
        get
        {
            return this._CurrentEquipPackProperty;
        }
        set
        {
            this._CurrentEquipPackProperty = value;
        }
    }
    
    [GenerateProperty()]
    public virtual P<HeroIconViewModel> CurrentAvatarProperty
    {
        get
        {
            return this._CurrentAvatarProperty;
        }
        set
        {
            this._CurrentAvatarProperty = value;
        }
    }
    
    [GenerateProperty()]
    public virtual P<RewardType> CurrentTypeProperty
    {
        get
        {
            return this._CurrentTypeProperty;
        }
        set
        {
            this._CurrentTypeProperty = value;
        }
    }
    
    [GenerateProperty()]
    public virtual P<DungeonExchangePackViewModel> CurrentHeroPackProperty
    {
        get
        {
            return this._CurrentHeroPackProperty;
        }
        set
        {
            this._CurrentHeroPackProperty = value;
        }
    }
    
    [GenerateProperty()]
    public virtual P<HeroDetailViewModel> CurrentHeroProperty
    {
        get
        {
            return this._CurrentHeroProperty;
        }
        set
        {
            this._CurrentHeroProperty = value;
        }
    }
    
    /// <summary>
    /// Unwraps the wrapper: reading returns CurrentEquipProperty.Value and assigning writes it, so
    /// with a null wrapper before Bind both directions throw NullReferenceException.
    /// </summary>
    public virtual EquipViewModel CurrentEquip
    {
        get
        {
            return this.CurrentEquipProperty.Value;
        }
        set
        {
            this.CurrentEquipProperty.Value = value;
        }
    }
    
    public virtual DungeonExchangePackViewModel CurrentAvatarPack
    {
        get
        {
            return this.CurrentAvatarPackProperty.Value;
        }
        set
        {
            this.CurrentAvatarPackProperty.Value = value;
        }
    }
    
    public virtual DungeonExchangePackViewModel CurrentEquipPack
    {
        get
        {
            return this.CurrentEquipPackProperty.Value;
        }
        set
        {
            this.CurrentEquipPackProperty.Value = value;
        }
    }
    
    public virtual HeroIconViewModel CurrentAvatar
    {
        get
        {
            return this.CurrentAvatarProperty.Value;
        }
        set
        {
            this.CurrentAvatarProperty.Value = value;
        }
    }
    
    /// <summary>
    /// RewardType values pass through the same kind of wrapper as the view-model accessors, so
    /// CurrentType also needs Bind to have run.
    /// </summary>
    public virtual RewardType CurrentType
    {
        get
        {
            return this.CurrentTypeProperty.Value;
        }
        set
        {
            this.CurrentTypeProperty.Value = value;
        }
    }
    
    public virtual DungeonExchangePackViewModel CurrentHeroPack
    {
        get
        {
            return this.CurrentHeroPackProperty.Value;
        }
        set
        {
            this.CurrentHeroPackProperty.Value = value;
        }
    }
    
    public virtual HeroDetailViewModel CurrentHero
    {
        get
        {
            return this.CurrentHeroProperty.Value;
        }
        set
        {
            this.CurrentHeroProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Returns the collection object itself; the setter swaps the whole ModelCollection rather than
    /// its contents, and the next Bind replaces it again with a new one.
    /// </summary>
    [GenerateCollection()]
    public virtual ModelCollection<DungeonExchangePackViewModel> EquipPacks
    {
        get
        {
            return this._EquipPacks;
        }
        set
        {
            this._EquipPacks = value;
        }
    }
    
    [GenerateCollection()]
    public virtual ModelCollection<DungeonExchangePackViewModel> HeroPacks
    {
        get
        {
            return this._HeroPacks;
        }
        set
        {
            this._HeroPacks = value;
        }
    }
    
    [GenerateCollection()]
    public virtual ModelCollection<DungeonExchangePackViewModel> AvatarPacks
    {
        get
        {
            return this._AvatarPacks;
        }
        set
        {
            this._AvatarPacks = value;
        }
    }
    
    /// <summary>
    /// ExecuteExchangeDungeonCommonPack publishes to this signal; replacing it through the setter
    /// leaves FillCommands and the Execute method using whichever instance the property holds when
    /// they run.
    /// </summary>
    public virtual Signal<ExchangeDungeonCommonPackCommand> ExchangeDungeonCommonPack
    {
        get
        {
            return this._ExchangeDungeonCommonPack;
        }
        set
        {
            this._ExchangeDungeonCommonPack = value;
        }
    }
    
    public virtual Signal<UpdateDungeonCommonPacksCommand> UpdateDungeonCommonPacks
    {
        get
        {
            return this._UpdateDungeonCommonPacks;
        }
        set
        {
            this._UpdateDungeonCommonPacks = value;
        }
    }
    
    public virtual Signal<ReloadDungeonCommonExchangeCommand> ReloadDungeonCommonExchange
    {
        get
        {
            return this._ReloadDungeonCommonExchange;
        }
        set
        {
            this._ReloadDungeonCommonExchange = value;
        }
    }
    
    public override void Bind()
    {
        // The base setup runs before anything here is created; the signals are built first, then
        // the wrappers in field order.
        base.Bind();
        // Assigned through the virtual property, so a derived class that overrides the setter sees
        // each new signal.
        this.ExchangeDungeonCommonPack = new Signal<ExchangeDungeonCommonPackCommand>(this);
        this.UpdateDungeonCommonPacks = new Signal<UpdateDungeonCommonPacksCommand>(this);
        this.ReloadDungeonCommonExchange = new Signal<ReloadDungeonCommonExchangeCommand>(this);
        // Each wrapper is named after its plain value accessor, for example "CurrentEquip" for
        // _CurrentEquipProperty; keep the string in step with the accessor when renaming.
        this._CurrentEquipProperty = new P<EquipViewModel>(this, "CurrentEquip");
        this._CurrentAvatarPackProperty = new P<DungeonExchangePackViewModel>(this, "CurrentAvatarPack");
        this._CurrentEquipPackProperty = new P<DungeonExchangePackViewModel>(this, "CurrentEquipPack");
        this._CurrentAvatarProperty = new P<HeroIconViewModel>(this, "CurrentAvatar");
        this._CurrentTypeProperty = new P<RewardType>(this, "CurrentType");
        this._CurrentHeroPackProperty = new P<DungeonExchangePackViewModel>(this, "CurrentHeroPack");
        this._CurrentHeroProperty = new P<HeroDetailViewModel>(this, "CurrentHero");
        // Every Bind call replaces the three collections with new objects, so packs held in
        // earlier instances are not carried over.
        this._EquipPacks = new ModelCollection<DungeonExchangePackViewModel>(this, "EquipPacks");
        this._HeroPacks = new ModelCollection<DungeonExchangePackViewModel>(this, "HeroPacks");
        this._AvatarPacks = new ModelCollection<DungeonExchangePackViewModel>(this, "AvatarPacks");
    }
    
    /// <summary>
    /// Publishes a new command, built with no arguments, on each call; it reads the signal through
    /// the property, so it throws if Bind has not run.
    /// </summary>
    public virtual void ExecuteExchangeDungeonCommonPack()
    {
        this.ExchangeDungeonCommonPack.OnNext(new ExchangeDungeonCommonPackCommand());
    }
    
    public virtual void ExecuteUpdateDungeonCommonPacks()
    {
        this.UpdateDungeonCommonPacks.OnNext(new UpdateDungeonCommonPacksCommand());
    }
    
    public virtual void ExecuteReloadDungeonCommonExchange()
    {
        this.ReloadDungeonCommonExchange.OnNext(new ReloadDungeonCommonExchangeCommand());
    }
    
    /// <summary>
    /// Appends after the base entries; each entry pairs a fixed name with the signal read from its
    /// property at call time, and typeof(void) marks that the command takes no parameter.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ExchangeDungeonCommonPack", this.ExchangeDungeonCommonPack) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("UpdateDungeonCommonPacks", this.UpdateDungeonCommonPacks) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ReloadDungeonCommonExchange", this.ReloadDungeonCommonExchange) {
                ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Flag pattern: the first flag is true for the six view-model wrappers and the three
    /// collections and false only for CurrentType; the second is true only for the collections; the
    /// last two are always false here.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._CurrentEquipProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentAvatarPackProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentEquipPackProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentAvatarProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentTypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentHeroPackProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._EquipPacks, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._HeroPacks, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._AvatarPacks, true, true, false, false));
    }
}
