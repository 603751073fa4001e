/*
 * Defines the uFrame view models for a hero bag entry and for a hero ranking screen with its
 * animated and icon ranking entries. Each base class creates its P<T> fields and Signal<T>
 * commands in Bind, then reports them to the framework through FillProperties and FillCommands.
 * Each public wrapper property reads or writes .Value of the matching field, so Bind has to run
 * before any wrapper is touched, because every field is null until something assigns it. The
 * screen view model holds two ModelCollection lists, one of animated entries and one of icon
 * entries. The derived classes add plain fields that FillProperties does not list.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WebSocketSharp;

/// <summary>
/// Base view model for one hero bag entry: seven P&lt;T&gt; fields back Name, Icon, Rarity, Level,
/// Type, InBagType and Index, and three signals carry commands that take no argument.
/// </summary>
public class HeroInBagViewModelBase : ViewModel
{
    
    /// <summary>
    /// Each P&lt;T&gt; field stays null until Bind assigns it, and the wrappers further down read
    /// it without a null check.
    /// </summary>
    private P<string> _NameProperty;
    
    private P<long> _IconProperty;
    
    private P<int> _RarityProperty;
    
    private P<int> _LevelProperty;
    
    private P<HeroType> _TypeProperty;
    
    private P<HeroInBagType> _InBagTypeProperty;

    private P<int> _IndexProperty;
    
    /// <summary>
    /// Bind creates these signals through the virtual setters below rather than by direct field
    /// writes, so a subclass that overrides a setter sees each new instance.
    /// </summary>
    private Signal<ClickHeroInBagCommand> _ClickHeroInBag;
    private Signal<LoadHeroInBagCommand> _LoadHeroInBag;
    private Signal<LoadHeroInBagDoneCommand> _LoadHeroInBagDone;
    public HeroInBagViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<string> NameProperty
    {
        get
        {
            return _NameProperty;
        }
        set
        {
            _NameProperty = value;
        }
    }
    
    public virtual P<long> IconProperty
    {
        get
        {
            return _IconProperty;
        }
        set
        {
            _IconProperty = value;
        }
    }
    
    public virtual P<int> RarityProperty
    {
        get
        {
            return _RarityProperty;
        }
        set
        {
            _RarityProperty = value;
        }
    }
    
    public virtual P<int> LevelProperty
    {
        get
        {
            return _LevelProperty;
        }
        set
        {
            _LevelProperty = value;
        }
    }
    
    public virtual P<HeroType> TypeProperty
    {
        get
        {
            return _TypeProperty;
        }
        set
        {
            _TypeProperty = value;
        }
    }
    
    public virtual P<HeroInBagType> InBagTypeProperty
    {
        get
        {
            return _InBagTypeProperty;
        }
        set
        {
            _InBagTypeProperty = value;
        }
    }

    public virtual P<int> IndexProperty
    {
        get
        {
            return _IndexProperty;
        }
        set
        {
            _IndexProperty = value;
        }
    }
    
    /// <summary>
    /// Goes through the virtual NameProperty accessor, so an override of that accessor changes what
    /// this reads and writes; before Bind it throws NullReferenceException.
    /// </summary>
    public virtual string Name
    {
        get
        {
            return NameProperty.Value;
        }
        set
        {
            NameProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Int64 and long are the same type, so this forwards straight to the P&lt;long&gt; field
    /// without conversion.
    /// </summary>
    public virtual Int64 Icon
    {
        get
        {
            return IconProperty.Value;
        }
        set
        {
            IconProperty.Value = value;
        }
    }
    
    public virtual Int32 Rarity
    {
        get
        {
            return RarityProperty.Value;
        }
        set
        {
            RarityProperty.Value = value;
        }
    }
    
    public virtual Int32 Level
    {
        get
        {
            return LevelProperty.Value;
        }
        set
        {
            LevelProperty.Value = value;
        }
    }
    
    public virtual HeroType Type
    {
        get
        {
            return TypeProperty.Value;
        }
        set
        {
            TypeProperty.Value = value;
        }
    }
    
    public virtual HeroInBagType InBagType
    {
        get
        {
            return InBagTypeProperty.Value;
        }
        set
        {
            InBagTypeProperty.Value = value;
        }
    }

    public virtual Int32 Index
    {
        get
        {
            return IndexProperty.Value;
        }
        set
        {
            IndexProperty.Value = value;
        }
    }
    
    public virtual Signal<ClickHeroInBagCommand> ClickHeroInBag
    {
        get
        {
            return _ClickHeroInBag;
        }
        set
        {
            _ClickHeroInBag = value;
        }
    }
    
    public virtual Signal<LoadHeroInBagCommand> LoadHeroInBag
    {
        get
        {
            return _LoadHeroInBag;
        }
        set
        {
            _LoadHeroInBag = value;
        }
    }
    
    public virtual Signal<LoadHeroInBagDoneCommand> LoadHeroInBagDone
    {
        get
        {
            return _LoadHeroInBagDone;
        }
        set
        {
            _LoadHeroInBagDone = value;
        }
    }
    
    /// <summary>
    /// Calls base.Bind before creating anything of its own. The string given to each P&lt;T&gt;
    /// matches its wrapper's name, for example "InBagType" for InBagType. Rebinding replaces every
    /// signal and field object, so anything holding an older reference keeps the old object.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        ClickHeroInBag = new Signal<ClickHeroInBagCommand>(this);
        LoadHeroInBag = new Signal<LoadHeroInBagCommand>(this);
        LoadHeroInBagDone = new Signal<LoadHeroInBagDoneCommand>(this);
        _NameProperty = new P<string>(this, "Name");
        _IconProperty = new P<long>(this, "Icon");
        _RarityProperty = new P<int>(this, "Rarity");
        _LevelProperty = new P<int>(this, "Level");
        _TypeProperty = new P<HeroType>(this, "Type");
        _InBagTypeProperty = new P<HeroInBagType>(this, "InBagType");
        _IndexProperty = new P<int>(this, "Index");
    }
    
    /// <summary>
    /// Pushes a new ClickHeroInBagCommand into the signal through OnNext; if Bind has not run,
    /// ClickHeroInBag is null and this throws.
    /// </summary>
    public virtual void ExecuteClickHeroInBag()
    {
        ClickHeroInBag.OnNext(new ClickHeroInBagCommand());
    }
    
    /// <summary>
    /// Same pattern as the click command, but on the LoadHeroInBag signal.
    /// </summary>
    public virtual void ExecuteLoadHeroInBag()
    {
        LoadHeroInBag.OnNext(new LoadHeroInBagCommand());
    }
    
    public virtual void ExecuteLoadHeroInBagDone()
    {
        LoadHeroInBagDone.OnNext(new LoadHeroInBagDoneCommand());
    }
    
    /// <summary>
    /// Registers the three commands by the same names as their Execute methods minus the prefix.
    /// ParameterType typeof(void) records that none of them takes an argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ClickHeroInBag", ClickHeroInBag) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadHeroInBag", LoadHeroInBag) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadHeroInBagDone", LoadHeroInBagDone) { ParameterType = typeof(void) });
    }
    
    /// <summary>
    /// Lists all seven fields in declaration order. The third flag is true only for Type and
    /// InBagType, and every other flag in this method is false.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RarityProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_LevelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_InBagTypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_IndexProperty, false, false, false, false));
    }
}

/// <summary>
/// Extends the bag entry with UserHero and MasterHero values, each kept in its own P&lt;T&gt; field
/// next to the base class's fields.
/// </summary>
public class HeroInBagViewModel : HeroInBagViewModelBase
{
    
    private P<UserHero> _UserHeroProperty;
    
    private P<MasterHero> _MasterHeroProperty;

    
    public HeroInBagViewModel(string id) : 
            base(id)
    {
    }


    public virtual P<MasterHero> MasterHeroProperty
    {
        get
        {
            return _MasterHeroProperty;
        }
        set
        {
            _MasterHeroProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes _MasterHeroProperty.Value directly instead of going through the virtual
    /// MasterHeroProperty, so overriding that accessor does not change this property.
    /// </summary>
    public virtual MasterHero MasterHero
    {
        get
        {
            return _MasterHeroProperty.Value;
        }
        set
        {
            _MasterHeroProperty.Value = value;
        }
    }


    public virtual P<UserHero> UserHeroProperty
    {
        get
        {
            return _UserHeroProperty;
        }
        set
        {
            _UserHeroProperty = value;
        }
    }
    
    /// <summary>
    /// Like MasterHero, this uses the field directly rather than the virtual UserHeroProperty
    /// accessor.
    /// </summary>
    public virtual UserHero UserHero
    {
        get
        {
            return _UserHeroProperty.Value;
        }
        set
        {
            _UserHeroProperty.Value = value;
        }
    }


}


/// <summary>
/// Base view model for one animated ranking entry: it holds a HeroAnimationViewModel, a number and
/// a HeroRank, and declares no commands.
/// </summary>
public class HeroRankingAnimViewModelBase : ViewModel
{
    
    private P<HeroAnimationViewModel> _HeroAnimProperty;
    
    private P<int> _NumProperty;

    
    private P<HeroRank> _HeroRankProperty;
    
    public HeroRankingAnimViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<HeroAnimationViewModel> HeroAnimProperty
    {
        get
        {
            return _HeroAnimProperty;
        }
        set
        {
            _HeroAnimProperty = value;
        }
    }
    
    public virtual P<int> NumProperty
    {
        get
        {
            return _NumProperty;
        }
        set
        {
            _NumProperty = value;
        }
    }

    
    public virtual P<HeroRank> HeroRankProperty
    {
        get
        {
            return _HeroRankProperty;
        }
        set
        {
            _HeroRankProperty = value;
        }
    }

    
    public virtual HeroAnimationViewModel HeroAnim
    {
        get
        {
            return HeroAnimProperty.Value;
        }
        set
        {
            HeroAnimProperty.Value = value;
        }
    }
    
    public virtual Int32 Num
    {
        get
        {
            return NumProperty.Value;
        }
        set
        {
            NumProperty.Value = value;
        }
    }

    
    public virtual HeroRank HeroRank
    {
        get
        {
            return HeroRankProperty.Value;
        }
        set
        {
            HeroRankProperty.Value = value;
        }
    }

    
    /// <summary>
    /// The strings match the wrapper property names. The HeroRank field is created last, after
    /// HeroAnim and Num.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        _HeroAnimProperty = new P<HeroAnimationViewModel>(this, "HeroAnim");
        _NumProperty = new P<int>(this, "Num");
        this._HeroRankProperty = new P<HeroRank>(this, "HeroRank");
        
    }
    
    /// <summary>
    /// Adds nothing to the base list, because this entry declares no commands of its own.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    /// <summary>
    /// HeroAnim is the only entry here with the first flag set, and Num and HeroRank pass all four
    /// flags false.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_HeroAnimProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NumProperty, false, false, false, false));

        list.Add(new ViewModelPropertyInfo(_HeroRankProperty, false, false, false, false));
    }
}

/// <summary>
/// The only addition over the base class is the Scale field.
/// </summary>
public class HeroRankingAnimViewModel : HeroRankingAnimViewModelBase
{
    /// <summary>
    /// Plain public field defaulting to 1. It is neither a P&lt;T&gt; nor listed in FillProperties,
    /// so it sits outside the framework's property list.
    /// </summary>
    public float Scale = 1f;
    
    public HeroRankingAnimViewModel(string id) : 
            base(id)
    {
    }

}

/// <summary>
/// Icon counterpart of the animated ranking entry: the same Num and HeroRank fields, with a
/// HeroIconViewModel in place of the animation value.
/// </summary>
public class HeroRankingIconViewModelBase : ViewModel
{
    private P<int> _NumProperty;

    private P<HeroRank> _HeroRankProperty;

    private P<HeroIconViewModel> _HeroIconProperty;
    public HeroRankingIconViewModelBase(string id) : 
            base(id)
    {
    }

    public virtual P<int> NumProperty
    {
        get
        {
            return _NumProperty;
        }
        set
        {
            _NumProperty = value;
        }
    }

    public virtual P<HeroRank> HeroRankProperty
    {
        get
        {
            return _HeroRankProperty;
        }
        set
        {
            _HeroRankProperty = value;
        }
    }

    public virtual P<HeroIconViewModel> HeroIconProperty
    {
        get
        {
            return _HeroIconProperty;
        }
        set
        {
            _HeroIconProperty = value;
        }
    }

    public virtual Int32 Num
    {
        get
        {
            return NumProperty.Value;
        }
        set
        {
            NumProperty.Value = value;
        }
    }

    public virtual HeroRank HeroRank
    {
        get
        {
            return HeroRankProperty.Value;
        }
        set
        {
            HeroRankProperty.Value = value;
        }
    }

    public virtual HeroIconViewModel HeroIcon
    {
        get
        {
            return HeroIconProperty.Value;
        }
        set
        {
            HeroIconProperty.Value = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        _NumProperty = new P<int>(this, "Num");
        _HeroRankProperty = new P<HeroRank>(this, "HeroRank");
        // The HeroIcon field is created last here, while HeroAnim is created first in the animated
        // entry's Bind.
        _HeroIconProperty = new P<HeroIconViewModel>(this, "HeroIcon");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    /// <summary>
    /// HeroIcon gets the first flag set, the same pattern HeroAnim uses in the animated entry, and
    /// the other two fields pass all flags false.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_NumProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroRankProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroIconProperty, true, false, false, false));
    }
}

public class HeroRankingIconViewModel : HeroRankingIconViewModelBase
{
    public HeroRankingIconViewModel(string id) : 
            base(id)
    {
    }
}



/// <summary>
/// Base view model for the ranking screen: two collections of ranking entries and three commands
/// that take no argument: LoadRaid, LoadArena and SwitchRanking.
/// </summary>
public class HeroRankingScreenViewModelBase : ViewModel
{
    
    /// <summary>
    /// Holds HeroRankingAnimViewModel items, the derived type that carries the Scale field, not the
    /// base class.
    /// </summary>
    private ModelCollection<HeroRankingAnimViewModel> _HeroAnims;

    private ModelCollection<HeroRankingIconViewModel> _HeroIcons;
    
    private Signal<LoadRaidCommand> _LoadRaid;
    private Signal<LoadArenaCommand> _LoadArena;
    private Signal<SwitchRankingCommand> _SwitchRanking;
    public HeroRankingScreenViewModelBase(string id) : 
            base(id)
    {
    }

    public virtual ModelCollection<HeroRankingAnimViewModel> HeroAnims
    {
        get
        {
            return _HeroAnims;
        }
        set
        {
            _HeroAnims = value;
        }
    }

    public virtual ModelCollection<HeroRankingIconViewModel> HeroIcons
    {
        get
        {
            return _HeroIcons;
        }
        set
        {
            _HeroIcons = value;
        }
    }

    public virtual Signal<LoadRaidCommand> LoadRaid
    {
        get
        {
            return _LoadRaid;
        }
        set
        {
            _LoadRaid = value;
        }
    }
    
    public virtual Signal<LoadArenaCommand> LoadArena
    {
        get
        {
            return _LoadArena;
        }
        set
        {
            _LoadArena = value;
        }
    }
    
    public virtual Signal<SwitchRankingCommand> SwitchRanking
    {
        get
        {
            return _SwitchRanking;
        }
        set
        {
            _SwitchRanking = value;
        }
    }
    
    /// <summary>
    /// Signals are assigned through the virtual setters and collections directly into their fields,
    /// the same split the bag entry's Bind uses.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        LoadRaid = new Signal<LoadRaidCommand>(this);
        LoadArena = new Signal<LoadArenaCommand>(this);
        SwitchRanking = new Signal<SwitchRankingCommand>(this);
        // The strings "HeroAnims" and "HeroIcons" match the public accessor names of the two
        // collections.
        _HeroAnims = new ModelCollection<HeroRankingAnimViewModel>(this, "HeroAnims");
        _HeroIcons = new ModelCollection<HeroRankingIconViewModel>(this, "HeroIcons");
    }
    
    public virtual void ExecuteLoadRaid()
    {
        LoadRaid.OnNext(new LoadRaidCommand());
    }
    
    public virtual void ExecuteLoadArena()
    {
        LoadArena.OnNext(new LoadArenaCommand());
    }
    
    /// <summary>
    /// Publishes a new SwitchRankingCommand. The command carries no data, so any handler has to
    /// read state elsewhere, such as IsArenaRanking on the derived class.
    /// </summary>
    public virtual void ExecuteSwitchRanking()
    {
        SwitchRanking.OnNext(new SwitchRankingCommand());
    }
    
    /// <summary>
    /// Registers the commands under the same names as their Execute methods, each with
    /// ParameterType typeof(void).
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadRaid", LoadRaid) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadArena", LoadArena) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("SwitchRanking", SwitchRanking) { ParameterType = typeof(void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Both collections pass true for the first two flags. Every single-value field in this
        // file passes false for the second flag, so these are the only entries marked that way.
        list.Add(new ViewModelPropertyInfo(_HeroAnims, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroIcons, true, true, false, false));
    }
}

/// <summary>
/// Adds plain state fields on top of the base screen; none is created in Bind or listed in
/// FillProperties.
/// </summary>
public class HeroRankingScreenViewModel : HeroRankingScreenViewModelBase
{
    
    /// <summary>
    /// Starts false, and nothing shown here sets it.
    /// </summary>
    public bool IsLoadingBackground = false;

    /// <summary>
    /// Starts true, so a new screen begins on the arena side of this flag; being a bool, it can
    /// only choose between the two lists below.
    /// </summary>
    public bool IsArenaRanking = true;

    /// <summary>
    /// Two separate HeroRank lists, one for arena and one for raid, each starting empty and created
    /// with the object, so they are never null even before Bind.
    /// </summary>
    public List<HeroRank> ArenaHeros = new List<HeroRank>();
    public List<HeroRank> RaidHeros = new List<HeroRank>();
    
    public HeroRankingScreenViewModel(string id) : 
            base(id)
    {
    }

}
