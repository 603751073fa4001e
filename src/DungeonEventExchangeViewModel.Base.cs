/*
 * Holds the observable state of an event exchange screen: seven single-value wrappers for the
 * current avatar, hero, equipment, their selected packs and the reward type, three collections of
 * DungeonExchangePackViewModel, and three parameterless command signals. Bind creates all of them.
 * Before it runs, every wrapper and signal field is null, so the value accessors and Execute
 * methods throw. Each Execute method publishes a freshly made command on its signal. FillCommands
 * and FillProperties pass the signals and wrappers, by name and with flags, to the base lists. Its
 * current avatar is typed HeroSkinIconViewModel, where DungeonCommonExchangeViewModelBase uses
 * HeroIconViewModel.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class DungeonEventExchangeViewModelBase : ViewModel
{
    
    /// <summary>
    /// The only member typed HeroSkinIconViewModel; being a view model, it is registered in
    /// FillProperties with the first flag true.
    /// </summary>
    private P<HeroSkinIconViewModel> _CurrentAvatarProperty;
    
    private P<DungeonExchangePackViewModel> _CurrentAvatarPackProperty;
    
    private P<DungeonExchangePackViewModel> _CurrentHeroPackProperty;
    
    private P<HeroDetailViewModel> _CurrentHeroProperty;
    
    private P<DungeonExchangePackViewModel> _CurrentEquipPackProperty;
    
    /// <summary>
    /// RewardType wrapper; the one single-value entry that FillProperties registers with every flag
    /// false.
    /// </summary>
    private P<RewardType> _CurrentTypeProperty;
    
    private P<EquipViewModel> _CurrentEquipProperty;
    
    /// <summary>
    /// The three collections hold the same element type, so only the code adding a pack decides
    /// whether it lands among the avatar, equipment or hero packs.
    /// </summary>
    private ModelCollection<DungeonExchangePackViewModel> _AvatarPacks;
    
    private ModelCollection<DungeonExchangePackViewModel> _EquipPacks;
    
    private ModelCollection<DungeonExchangePackViewModel> _HeroPacks;
    
    /// <summary>
    /// Forwards only the id; every wrapper, collection and signal field stays null until Bind.
    /// </summary>
    public DungeonEventExchangeViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// Replaces the wrapper instance; because Bind assigns _CurrentAvatarProperty directly, a
    /// wrapper set here before Bind is discarded.
    /// </summary>
    [GenerateProperty()]
    public virtual P<HeroSkinIconViewModel> CurrentAvatarProperty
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
    
    /// <summary>
    /// Reads and writes CurrentAvatarProperty.Value, so it depends on Bind having created the
    /// wrapper; the same holds for each value accessor below.
    /// </summary>
    public virtual HeroSkinIconViewModel CurrentAvatar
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
    
    /// <summary>
    /// Exposes the collection object; setting it swaps the object, and the next Bind replaces it
    /// with a fresh one.
    /// </summary>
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

    public override void Bind()
    {
        // Base setup runs first; the signals below are created through properties declared later
        // in the __Commands region.
        base.Bind();
        // The signals are created in a different order from their field order, which has no effect
        // because FillCommands reads each one through its property.
        UpdateDungeonEventPacks = new Signal<UpdateDungeonEventPacksCommand>(this);
        ExchangeDungeonEventPack = new Signal<ExchangeDungeonEventPackCommand>(this);
        ReloadDungeonEventExchange = new Signal<ReloadDungeonEventExchangeCommand>(this);
        // Wrapper names are the plain accessor names, e.g. "CurrentAvatar" for
        // _CurrentAvatarProperty; keep them matched when renaming.
        this._CurrentAvatarProperty = new P<HeroSkinIconViewModel>(this, "CurrentAvatar");
        this._CurrentAvatarPackProperty = new P<DungeonExchangePackViewModel>(this, "CurrentAvatarPack");
        this._CurrentHeroPackProperty = new P<DungeonExchangePackViewModel>(this, "CurrentHeroPack");
        this._CurrentHeroProperty = new P<HeroDetailViewModel>(this, "CurrentHero");
        this._CurrentEquipPackProperty = new P<DungeonExchangePackViewModel>(this, "CurrentEquipPack");
        this._CurrentTypeProperty = new P<RewardType>(this, "CurrentType");
        this._CurrentEquipProperty = new P<EquipViewModel>(this, "CurrentEquip");
        // Each Bind builds new collections, so packs added to the previous objects are left
        // behind.
        this._AvatarPacks = new ModelCollection<DungeonExchangePackViewModel>(this, "AvatarPacks");
        this._EquipPacks = new ModelCollection<DungeonExchangePackViewModel>(this, "EquipPacks");
        this._HeroPacks = new ModelCollection<DungeonExchangePackViewModel>(this, "HeroPacks");
    }
    #region __Commands
    
    /// <summary>
    /// These three fields appear after Bind in the source, but they are still null until Bind
    /// assigns them through the properties below.
    /// </summary>
    private Signal<UpdateDungeonEventPacksCommand> _UpdateDungeonEventPacks;
    
    private Signal<ExchangeDungeonEventPackCommand> _ExchangeDungeonEventPack;
    
    private Signal<ReloadDungeonEventExchangeCommand> _ReloadDungeonEventExchange;
    
    /// <summary>
    /// The setter replaces the signal object, so later publishes through this property go to the
    /// new instance, not to anything holding the old one.
    /// </summary>
    public virtual Signal<UpdateDungeonEventPacksCommand> UpdateDungeonEventPacks
    {
        get
        {
            return this._UpdateDungeonEventPacks;
        }
        set
        {
            this._UpdateDungeonEventPacks = value;
        }
    }
    
    public virtual Signal<ExchangeDungeonEventPackCommand> ExchangeDungeonEventPack
    {
        get
        {
            return this._ExchangeDungeonEventPack;
        }
        set
        {
            this._ExchangeDungeonEventPack = value;
        }
    }
    
    public virtual Signal<ReloadDungeonEventExchangeCommand> ReloadDungeonEventExchange
    {
        get
        {
            return this._ReloadDungeonEventExchange;
        }
        set
        {
            this._ReloadDungeonEventExchange = value;
        }
    }
    
    /// <summary>
    /// Builds a command with no arguments and publishes it on the signal; called before Bind, the
    /// null signal throws.
    /// </summary>
    public virtual void ExecuteUpdateDungeonEventPacks()
    {
        this.UpdateDungeonEventPacks.OnNext(new UpdateDungeonEventPacksCommand());
    }
    
    public virtual void ExecuteExchangeDungeonEventPack()
    {
        this.ExchangeDungeonEventPack.OnNext(new ExchangeDungeonEventPackCommand());
    }
    
    public virtual void ExecuteReloadDungeonEventExchange()
    {
        this.ReloadDungeonEventExchange.OnNext(new ReloadDungeonEventExchangeCommand());
    }
    #endregion
    /// <summary>
    /// Registers the three signals after the base entries, in the same order Bind creates them,
    /// each with a void parameter type since its command is made without arguments.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("UpdateDungeonEventPacks", this.UpdateDungeonEventPacks) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ExchangeDungeonEventPack", this.ExchangeDungeonEventPack) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ReloadDungeonEventExchange", this.ReloadDungeonEventExchange) {
                ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Same flag pattern as the common exchange view model: the first flag is true for view-model
    /// wrappers and collections, the second is true only for the three collections, and CurrentType
    /// has all four false.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._CurrentAvatarProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentAvatarPackProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentHeroPackProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentEquipPackProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentTypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentEquipProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._AvatarPacks, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._EquipPacks, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._HeroPacks, true, true, false, false));
    }
}
