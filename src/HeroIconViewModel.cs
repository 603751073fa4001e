/*
 * Defines the view model for one hero icon: a base class with twenty-eight observable values and
 * seven command signals, and a derived class that adds plain fields, localized format strings and
 * a typed data slot. Bind must run first, because it creates every P and Signal that the plain
 * wrappers such as Level and the Execute methods go through. An Execute call builds a command
 * object and pushes it through its signal, so the real work happens wherever that signal is
 * subscribed to. FillProperties and FillCommands then report the same members to the framework,
 * each with a name and a type.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using System;
using System.Collections.Generic;

	/// <summary>
	/// Generated base of the hero icon view model. It pairs each observable value with a plain
	/// accessor and each command with a signal and an Execute method. The derived HeroIconViewModel
	/// adds hand-written state.
	/// </summary>
	[Serializable]
	public class HeroIconViewModelBase : uFrame.MVVM.ViewModels.ViewModel
	{
	    /// <summary>
	    /// These are the backing fields for the observable values. Each one stays null until Bind
	    /// assigns a new P, and the only other way to change one is the matching *Property setter.
	    /// </summary>
	    private uFrame.MVVM.ViewModels.P<UserHero> _HeroProperty;
	    private uFrame.MVVM.ViewModels.P<bool> _IsNewProperty;
	    private uFrame.MVVM.ViewModels.P<HeroIconDataType> _DataTypeProperty;
	    private uFrame.MVVM.ViewModels.P<HeroIconLabelStatus> _LabelStatusProperty;
	    private uFrame.MVVM.ViewModels.P<int> _HPProperty;
	    private uFrame.MVVM.ViewModels.P<string> _LabelProperty;
	    private uFrame.MVVM.ViewModels.P<int> _BeExpProperty;
	    private uFrame.MVVM.ViewModels.P<float> _PercentExpProperty;
	    private uFrame.MVVM.ViewModels.P<int> _SpeedProperty;
	    private uFrame.MVVM.ViewModels.P<float> _DoubleExpProperty;
	    private uFrame.MVVM.ViewModels.P<int> _MaxLevelProperty;
	    private uFrame.MVVM.ViewModels.P<int> _AttackProperty;
	    private uFrame.MVVM.ViewModels.P<string> _OverlimitTimeProperty;
	    private uFrame.MVVM.ViewModels.P<int> _DefenceProperty;
	    private uFrame.MVVM.ViewModels.P<bool> _IsLeaderProperty;
	    private uFrame.MVVM.ViewModels.P<bool> _IsHighlightLabelProperty;
	    private uFrame.MVVM.ViewModels.P<bool> _IsCollectedProperty;
	    private uFrame.MVVM.ViewModels.P<long> _IconProperty;
	    private uFrame.MVVM.ViewModels.P<int> _LevelProperty;
	    private uFrame.MVVM.ViewModels.P<HeroType> _HeroTypeProperty;
	    private uFrame.MVVM.ViewModels.P<string> _NameProperty;
	    private uFrame.MVVM.ViewModels.P<RarityType> _RarityProperty;
	    private uFrame.MVVM.ViewModels.P<int> _IndexProperty;
	    private uFrame.MVVM.ViewModels.P<bool> _IsInDeckProperty;
	    private uFrame.MVVM.ViewModels.P<HeroIconStatusType> _IconStatusProperty;
	    private uFrame.MVVM.ViewModels.P<bool> _IsLockProperty;
	    private uFrame.MVVM.ViewModels.P<int> _GoldProperty;
	    private uFrame.MVVM.ViewModels.P<int> _TopazProperty;

	    /// <summary>
	    /// These are the command signals, one for each Execute method. Like the P fields, each
	    /// stays null until Bind creates it with this view model as its owner.
	    /// </summary>
	    private uFrame.MVVM.ViewModels.Signal<OnInitMasterHeroIconCommand> _OnInitMasterHeroIcon;

	    private uFrame.MVVM.ViewModels.Signal<OnChangeLabelCommand> _OnChangeLabel;

	    private uFrame.MVVM.ViewModels.Signal<OnEffectCommand> _OnEffect;

	    private uFrame.MVVM.ViewModels.Signal<UpdatePositionCommand> _UpdatePosition;

	    private uFrame.MVVM.ViewModels.Signal<OnClickHeroIconCommand> _OnClickHeroIcon;

	    private uFrame.MVVM.ViewModels.Signal<OnDoubleClickCommand> _OnDoubleClick;

	    private uFrame.MVVM.ViewModels.Signal<OnInitHeroIconCommand> _OnInitHeroIcon;

	    /// <summary>
	    /// The constructor only forwards the id to ViewModel and creates no P or Signal. A
	    /// constructed instance is therefore not usable until Bind has run on it.
	    /// </summary>
	    public HeroIconViewModelBase(string id) : 
	            base(id)
	    {
	    }

	    /// <summary>
	    /// The setter replaces the whole observable instance rather than its value. Bindings made
	    /// earlier stay attached to the old instance, so set Hero instead to change the value. This
	    /// applies to every *Property setter below, including the Signal ones.
	    /// </summary>
	    public virtual uFrame.MVVM.ViewModels.P<UserHero> HeroProperty
	    {
	        // Returns the P instance itself, not its value. This getter is virtual, and every
	        // wrapper reads through it, so an override here changes what the Hero wrapper returns.
	        get
	        {
	            return _HeroProperty;
	        }
	        set
	        {
	            _HeroProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<bool> IsNewProperty
	    {
	        get
	        {
	            return _IsNewProperty;
	        }
	        set
	        {
	            _IsNewProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<HeroIconDataType> DataTypeProperty
	    {
	        get
	        {
	            return _DataTypeProperty;
	        }
	        set
	        {
	            _DataTypeProperty = value;
	        }
	    }

	    /// <summary>
	    /// LabelStatus is only written through its wrapper or this P. Sending an OnChangeLabel
	    /// command leaves this value as it was.
	    /// </summary>
	    public virtual uFrame.MVVM.ViewModels.P<HeroIconLabelStatus> LabelStatusProperty
	    {
	        get
	        {
	            return _LabelStatusProperty;
	        }
	        set
	        {
	            _LabelStatusProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<int> HPProperty
	    {
	        get
	        {
	            return _HPProperty;
	        }
	        set
	        {
	            _HPProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<string> LabelProperty
	    {
	        get
	        {
	            return _LabelProperty;
	        }
	        set
	        {
	            _LabelProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<int> BeExpProperty
	    {
	        get
	        {
	            return _BeExpProperty;
	        }
	        set
	        {
	            _BeExpProperty = value;
	        }
	    }

	    /// <summary>
	    /// Holds a float and can carry a fraction. Its scale is set by whoever writes it.
	    /// </summary>
	    public virtual uFrame.MVVM.ViewModels.P<float> PercentExpProperty
	    {
	        get
	        {
	            return _PercentExpProperty;
	        }
	        set
	        {
	            _PercentExpProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<int> SpeedProperty
	    {
	        get
	        {
	            return _SpeedProperty;
	        }
	        set
	        {
	            _SpeedProperty = value;
	        }
	    }

	    /// <summary>
	    /// Holds a float, like PercentExp, but this class never combines the two values or derives
	    /// one from the other.
	    /// </summary>
	    public virtual uFrame.MVVM.ViewModels.P<float> DoubleExpProperty
	    {
	        get
	        {
	            return _DoubleExpProperty;
	        }
	        set
	        {
	            _DoubleExpProperty = value;
	        }
	    }

	    /// <summary>
	    /// MaxLevel is stored apart from Level, and nothing here compares the two values.
	    /// </summary>
	    public virtual uFrame.MVVM.ViewModels.P<int> MaxLevelProperty
	    {
	        get
	        {
	            return _MaxLevelProperty;
	        }
	        set
	        {
	            _MaxLevelProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<int> AttackProperty
	    {
	        get
	        {
	            return _AttackProperty;
	        }
	        set
	        {
	            _AttackProperty = value;
	        }
	    }

	    /// <summary>
	    /// Kept as a string, so any formatting of the time is done before it is stored.
	    /// </summary>
	    public virtual uFrame.MVVM.ViewModels.P<string> OverlimitTimeProperty
	    {
	        get
	        {
	            return _OverlimitTimeProperty;
	        }
	        set
	        {
	            _OverlimitTimeProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<int> DefenceProperty
	    {
	        get
	        {
	            return _DefenceProperty;
	        }
	        set
	        {
	            _DefenceProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<bool> IsLeaderProperty
	    {
	        get
	        {
	            return _IsLeaderProperty;
	        }
	        set
	        {
	            _IsLeaderProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<bool> IsHighlightLabelProperty
	    {
	        get
	        {
	            return _IsHighlightLabelProperty;
	        }
	        set
	        {
	            _IsHighlightLabelProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<bool> IsCollectedProperty
	    {
	        get
	        {
	            return _IsCollectedProperty;
	        }
	        set
	        {
	            _IsCollectedProperty = value;
	        }
	    }

	    /// <summary>
	    /// Stored as a long, unlike the int-typed stats around it.
	    /// </summary>
	    public virtual uFrame.MVVM.ViewModels.P<long> IconProperty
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

	    public virtual uFrame.MVVM.ViewModels.P<int> LevelProperty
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

	    public virtual uFrame.MVVM.ViewModels.P<HeroType> HeroTypeProperty
	    {
	        get
	        {
	            return _HeroTypeProperty;
	        }
	        set
	        {
	            _HeroTypeProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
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

	    public virtual uFrame.MVVM.ViewModels.P<RarityType> RarityProperty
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

	    public virtual uFrame.MVVM.ViewModels.P<int> IndexProperty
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

	    public virtual uFrame.MVVM.ViewModels.P<bool> IsInDeckProperty
	    {
	        get
	        {
	            return _IsInDeckProperty;
	        }
	        set
	        {
	            _IsInDeckProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<HeroIconStatusType> IconStatusProperty
	    {
	        get
	        {
	            return _IconStatusProperty;
	        }
	        set
	        {
	            _IconStatusProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<bool> IsLockProperty
	    {
	        get
	        {
	            return _IsLockProperty;
	        }
	        set
	        {
	            _IsLockProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<int> GoldProperty
	    {
	        get
	        {
	            return _GoldProperty;
	        }
	        set
	        {
	            _GoldProperty = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.P<int> TopazProperty
	    {
	        get
	        {
	            return _TopazProperty;
	        }
	        set
	        {
	            _TopazProperty = value;
	        }
	    }

	    /// <summary>
	    /// The signal accessors follow the same get/set pattern as the P accessors. The Execute
	    /// methods read through these virtual getters, so an override here changes which signal
	    /// receives the command.
	    /// </summary>
	    public virtual uFrame.MVVM.ViewModels.Signal<OnInitMasterHeroIconCommand> OnInitMasterHeroIcon
	    {
	        get
	        {
	            return _OnInitMasterHeroIcon;
	        }
	        set
	        {
	            _OnInitMasterHeroIcon = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.Signal<OnChangeLabelCommand> OnChangeLabel
	    {
	        get
	        {
	            return _OnChangeLabel;
	        }
	        set
	        {
	            _OnChangeLabel = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.Signal<OnEffectCommand> OnEffect
	    {
	        get
	        {
	            return _OnEffect;
	        }
	        set
	        {
	            _OnEffect = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.Signal<UpdatePositionCommand> UpdatePosition
	    {
	        get
	        {
	            return _UpdatePosition;
	        }
	        set
	        {
	            _UpdatePosition = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.Signal<OnClickHeroIconCommand> OnClickHeroIcon
	    {
	        get
	        {
	            return _OnClickHeroIcon;
	        }
	        set
	        {
	            _OnClickHeroIcon = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.Signal<OnDoubleClickCommand> OnDoubleClick
	    {
	        get
	        {
	            return _OnDoubleClick;
	        }
	        set
	        {
	            _OnDoubleClick = value;
	        }
	    }

	    public virtual uFrame.MVVM.ViewModels.Signal<OnInitHeroIconCommand> OnInitHeroIcon
	    {
	        get
	        {
	            return _OnInitHeroIcon;
	        }
	        set
	        {
	            _OnInitHeroIcon = value;
	        }
	    }

	    /// <summary>
	    /// Reads and writes through HeroProperty. It fails with NullReferenceException when that is
	    /// null, before Bind or after the setter was given null. The same holds for every value
	    /// wrapper below.
	    /// </summary>
	    public virtual UserHero Hero
	    {
	        get
	        {
	            // Reads go through the virtual HeroProperty getter rather than the _HeroProperty
	            // field. A derived class that overrides HeroProperty therefore changes what this
	            // wrapper sees, while FillProperties still reports the field.
	            return HeroProperty.Value;
	        }
	        set
	        {
	            HeroProperty.Value = value;
	        }
	    }

	    public virtual bool IsNew
	    {
	        get
	        {
	            return IsNewProperty.Value;
	        }
	        set
	        {
	            IsNewProperty.Value = value;
	        }
	    }

	    public virtual HeroIconDataType DataType
	    {
	        get
	        {
	            return DataTypeProperty.Value;
	        }
	        set
	        {
	            DataTypeProperty.Value = value;
	        }
	    }

	    public virtual HeroIconLabelStatus LabelStatus
	    {
	        get
	        {
	            return LabelStatusProperty.Value;
	        }
	        set
	        {
	            LabelStatusProperty.Value = value;
	        }
	    }

	    /// <summary>
	    /// The int wrappers such as HP, Attack, Defence and Speed store the value exactly as given.
	    /// Nothing in this class clamps it, so a negative or very large number is kept unchanged.
	    /// </summary>
	    public virtual int HP
	    {
	        get
	        {
	            return HPProperty.Value;
	        }
	        set
	        {
	            HPProperty.Value = value;
	        }
	    }

	    /// <summary>
	    /// Label is a string wrapper, so null can be stored here and read back.
	    /// </summary>
	    public virtual string Label
	    {
	        get
	        {
	            return LabelProperty.Value;
	        }
	        set
	        {
	            LabelProperty.Value = value;
	        }
	    }

	    public virtual int BeExp
	    {
	        get
	        {
	            return BeExpProperty.Value;
	        }
	        set
	        {
	            BeExpProperty.Value = value;
	        }
	    }

	    /// <summary>
	    /// Returns the stored float unchanged. For example, 0.5f reads back as 0.5f, so any
	    /// rounding or percent formatting for display has to happen elsewhere.
	    /// </summary>
	    public virtual float PercentExp
	    {
	        get
	        {
	            return PercentExpProperty.Value;
	        }
	        set
	        {
	            PercentExpProperty.Value = value;
	        }
	    }

	    public virtual int Speed
	    {
	        get
	        {
	            return SpeedProperty.Value;
	        }
	        set
	        {
	            SpeedProperty.Value = value;
	        }
	    }

	    public virtual float DoubleExp
	    {
	        get
	        {
	            return DoubleExpProperty.Value;
	        }
	        set
	        {
	            DoubleExpProperty.Value = value;
	        }
	    }

	    public virtual int MaxLevel
	    {
	        get
	        {
	            return MaxLevelProperty.Value;
	        }
	        set
	        {
	            MaxLevelProperty.Value = value;
	        }
	    }

	    public virtual int Attack
	    {
	        get
	        {
	            return AttackProperty.Value;
	        }
	        set
	        {
	            AttackProperty.Value = value;
	        }
	    }

	    public virtual string OverlimitTime
	    {
	        get
	        {
	            return OverlimitTimeProperty.Value;
	        }
	        set
	        {
	            OverlimitTimeProperty.Value = value;
	        }
	    }

	    public virtual int Defence
	    {
	        get
	        {
	            return DefenceProperty.Value;
	        }
	        set
	        {
	            DefenceProperty.Value = value;
	        }
	    }

	    public virtual bool IsLeader
	    {
	        get
	        {
	            return IsLeaderProperty.Value;
	        }
	        set
	        {
	            IsLeaderProperty.Value = value;
	        }
	    }

	    public virtual bool IsHighlightLabel
	    {
	        get
	        {
	            return IsHighlightLabelProperty.Value;
	        }
	        set
	        {
	            IsHighlightLabelProperty.Value = value;
	        }
	    }

	    public virtual bool IsCollected
	    {
	        get
	        {
	            return IsCollectedProperty.Value;
	        }
	        set
	        {
	            IsCollectedProperty.Value = value;
	        }
	    }

	    /// <summary>
	    /// Icon is a long. Code that casts it to int loses the high bits for any value above
	    /// int.MaxValue.
	    /// </summary>
	    public virtual long Icon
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

	    /// <summary>
	    /// Nothing here keeps Level at or below MaxLevel. Setting Level to 12 while MaxLevel is 10
	    /// stores both values as they are.
	    /// </summary>
	    public virtual int Level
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

	    /// <summary>
	    /// This property has the same name as its type, HeroType. Inside this class a bare HeroType
	    /// can mean the enum or this property, and C# picks between them by context.
	    /// </summary>
	    public virtual HeroType HeroType
	    {
	        get
	        {
	            return HeroTypeProperty.Value;
	        }
	        set
	        {
	            HeroTypeProperty.Value = value;
	        }
	    }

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

	    public virtual RarityType Rarity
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

	    public virtual int Index
	    {
	        get
	        {
	            // Index accepts any int, including negative ones. Nothing in this class checks it
	            // against a list length.
	            return IndexProperty.Value;
	        }
	        set
	        {
	            IndexProperty.Value = value;
	        }
	    }

	    public virtual bool IsInDeck
	    {
	        get
	        {
	            return IsInDeckProperty.Value;
	        }
	        set
	        {
	            IsInDeckProperty.Value = value;
	        }
	    }

	    public virtual HeroIconStatusType IconStatus
	    {
	        get
	        {
	            return IconStatusProperty.Value;
	        }
	        set
	        {
	            IconStatusProperty.Value = value;
	        }
	    }

	    public virtual bool IsLock
	    {
	        get
	        {
	            return IsLockProperty.Value;
	        }
	        set
	        {
	            IsLockProperty.Value = value;
	        }
	    }

	    /// <summary>
	    /// Gold and Topaz are plain ints here. The derived class reads GOLD_FORMAT and TOPAZ_FORMAT
	    /// but never applies them to these values itself.
	    /// </summary>
	    public virtual int Gold
	    {
	        get
	        {
	            return GoldProperty.Value;
	        }
	        set
	        {
	            GoldProperty.Value = value;
	        }
	    }

	    public virtual int Topaz
	    {
	        get
	        {
	            return TopazProperty.Value;
	        }
	        set
	        {
	            TopazProperty.Value = value;
	        }
	    }

	    /// <summary>
	    /// Creates every signal and observable property of this view model. Until this has run, all
	    /// backing fields are null, so the value wrappers such as Hero or Level, and every Execute
	    /// method, throw NullReferenceException. Signals are created before the properties, but
	    /// each line stands alone and the order between them carries no dependency.
	    /// </summary>
	    public override void Bind()
	    {
	        // The base ViewModel setup runs first, before any of this class's signals or
	        // properties exist.
	        base.Bind();
	        // Signals are assigned through the virtual properties, so a derived override of a
	        // signal setter sees them. The P instances further down are written straight into the
	        // fields and skip any such override. Calling Bind a second time replaces every object,
	        // and subscriptions made earlier stay on the old ones.
	        OnInitMasterHeroIcon = new uFrame.MVVM.ViewModels.Signal<OnInitMasterHeroIconCommand>(this);
	        OnChangeLabel = new uFrame.MVVM.ViewModels.Signal<OnChangeLabelCommand>(this);
	        OnEffect = new uFrame.MVVM.ViewModels.Signal<OnEffectCommand>(this);
	        UpdatePosition = new uFrame.MVVM.ViewModels.Signal<UpdatePositionCommand>(this);
	        OnClickHeroIcon = new uFrame.MVVM.ViewModels.Signal<OnClickHeroIconCommand>(this);
	        OnDoubleClick = new uFrame.MVVM.ViewModels.Signal<OnDoubleClickCommand>(this);
	        // This is the last signal to be created. None of the signals depends on a P, so the
	        // properties can follow in any order.
	        OnInitHeroIcon = new uFrame.MVVM.ViewModels.Signal<OnInitHeroIconCommand>(this);
	        // The name string passed to each P must equal the member name without the "Property"
	        // suffix. FillProperties and any binding that looks a property up by name rely on this
	        // match.
	        _HeroProperty = new P<UserHero>(this, "Hero");
	        // Every P is created with this view model as owner and a name string. The generic type
	        // must match the field's declared type, or the assignment will not compile.
	        _IsNewProperty = new P<bool>(this, "IsNew");
	        _DataTypeProperty = new P<HeroIconDataType>(this, "DataType");
	        _LabelStatusProperty = new P<HeroIconLabelStatus>(this, "LabelStatus");
	        _HPProperty = new P<int>(this, "HP");
	        _LabelProperty = new P<string>(this, "Label");
	        _BeExpProperty = new P<int>(this, "BeExp");
	        _PercentExpProperty = new P<float>(this, "PercentExp");
	        _SpeedProperty = new P<int>(this, "Speed");
	        _DoubleExpProperty = new P<float>(this, "DoubleExp");
	        _MaxLevelProperty = new P<int>(this, "MaxLevel");
	        _AttackProperty = new P<int>(this, "Attack");
	        _OverlimitTimeProperty = new P<string>(this, "OverlimitTime");
	        _DefenceProperty = new P<int>(this, "Defence");
	        _IsLeaderProperty = new P<bool>(this, "IsLeader");
	        _IsHighlightLabelProperty = new P<bool>(this, "IsHighlightLabel");
	        _IsCollectedProperty = new P<bool>(this, "IsCollected");
	        // Icon is created as P<long>, which matches IconProperty rather than the int stats
	        // created around it.
	        _IconProperty = new P<long>(this, "Icon");
	        _LevelProperty = new P<int>(this, "Level");
	        // HeroType, Rarity and IconStatus hold enum values, and FillProperties gives these
	        // three a different third flag.
	        _HeroTypeProperty = new P<HeroType>(this, "HeroType");
	        _NameProperty = new P<string>(this, "Name");
	        _RarityProperty = new P<RarityType>(this, "Rarity");
	        _IndexProperty = new P<int>(this, "Index");
	        _IsInDeckProperty = new P<bool>(this, "IsInDeck");
	        _IconStatusProperty = new P<HeroIconStatusType>(this, "IconStatus");
	        _IsLockProperty = new P<bool>(this, "IsLock");
	        _GoldProperty = new P<int>(this, "Gold");
	        // This is the last P created here. Any observable added later also needs its own line
	        // in FillProperties to be reported there.
	        _TopazProperty = new P<int>(this, "Topaz");
	    }

	    /// <summary>
	    /// Each Execute method builds a new command instance per call, so two calls never share one
	    /// command object.
	    /// </summary>
	    public virtual void ExecuteOnInitMasterHeroIcon()
	    {
	        // Nothing in this class subscribes to OnInitMasterHeroIcon. What this call actually
	        // does depends on the handlers attached to the signal elsewhere.
	        this.OnInitMasterHeroIcon.OnNext(new OnInitMasterHeroIconCommand());
	    }

	    /// <summary>
	    /// Wraps the new label status in a fresh OnChangeLabelCommand and pushes it through the
	    /// signal. This method does not write LabelStatus itself.
	    /// </summary>
	    public virtual void ExecuteOnChangeLabel(HeroIconLabelStatus argument)
	    {
	        // Argument is set in the object initializer, so the command is already filled in when
	        // OnNext hands it to subscribers.
	        this.OnChangeLabel.OnNext(new OnChangeLabelCommand() { Argument = argument });
	    }

	    public virtual void ExecuteOnEffect()
	    {
	        // Sends a command with no data. The signal carries only the fact that an effect was
	        // asked for.
	        this.OnEffect.OnNext(new OnEffectCommand());
	    }

	    /// <summary>
	    /// Sends the target position as the command Argument. Nothing here changes any stored
	    /// property of this view model.
	    /// </summary>
	    public virtual void ExecuteUpdatePosition(UnityEngine.Vector3 argument)
	    {
	        // Vector3 is a struct, so the command gets its own copy of the position. Changing the
	        // caller's vector after this call does not alter the position that was sent.
	        this.UpdatePosition.OnNext(new UpdatePositionCommand() { Argument = argument });
	    }

	    public virtual void ExecuteOnClickHeroIcon()
	    {
	        // Single click and double click go through separate signals. Calling
	        // ExecuteOnDoubleClick does not also fire OnClickHeroIcon from here.
	        this.OnClickHeroIcon.OnNext(new OnClickHeroIconCommand());
	    }

	    public virtual void ExecuteOnDoubleClick()
	    {
	        this.OnDoubleClick.OnNext(new OnDoubleClickCommand());
	    }

	    public virtual void ExecuteOnInitHeroIcon()
	    {
	        // OnInitHeroIcon and OnInitMasterHeroIcon are independent signals, and calling one
	        // Execute method never triggers the other in this class.
	        this.OnInitHeroIcon.OnNext(new OnInitHeroIconCommand());
	    }

	    /// <summary>
	    /// Reports the seven commands after the base class entries. Each ParameterType must match
	    /// the argument of the matching Execute method. It is typeof(void) for the ones that take
	    /// no argument, HeroIconLabelStatus for OnChangeLabel and Vector3 for UpdatePosition.
	    /// </summary>
	    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
	    {
	        base.FillCommands(list);
	        // This passes the signal instance that Bind created. If this runs before Bind, the
	        // entry holds a null signal.
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnInitMasterHeroIcon", this.OnInitMasterHeroIcon){ParameterType = typeof(void), });
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnChangeLabel", this.OnChangeLabel){ParameterType = typeof(HeroIconLabelStatus), });
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnEffect", this.OnEffect){ParameterType = typeof(void), });
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("UpdatePosition", this.UpdatePosition){ParameterType = typeof(UnityEngine.Vector3), });
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnClickHeroIcon", this.OnClickHeroIcon){ParameterType = typeof(void), });
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnDoubleClick", this.OnDoubleClick){ParameterType = typeof(void), });
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnInitHeroIcon", this.OnInitHeroIcon){ParameterType = typeof(void), });
	    }

	    /// <summary>
	    /// Reports every observable property, in declaration order, after the base class entries. A
	    /// property added in Bind but left out here is not reported through this list.
	    /// </summary>
	    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
	    {
	        base.FillProperties(list);
	        // Passes the backing field itself, not its value and not the virtual HeroProperty
	        // getter. An entry made earlier keeps pointing to the instance that was current at the
	        // time, even if the field is replaced later.
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HeroProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsNewProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_DataTypeProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_LabelStatusProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HPProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_LabelProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BeExpProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PercentExpProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_SpeedProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_DoubleExpProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MaxLevelProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_AttackProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_OverlimitTimeProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_DefenceProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsLeaderProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsHighlightLabelProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsCollectedProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IconProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_LevelProperty, false, false, false, false));
	        // The third flag is true only for HeroType, Rarity and IconStatus. Every other entry
	        // passes false for all four flags.
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HeroTypeProperty, false, false, true, false));
	        // Name goes back to four false flags, as do all the other entries except the three
	        // enum-typed ones.
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RarityProperty, false, false, true, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IndexProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsInDeckProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IconStatusProperty, false, false, true, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsLockProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_GoldProperty, false, false, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TopazProperty, false, false, false, false));
	    }
	}
	
	/// <summary>
	/// Data Context for HeroIcon
	/// </summary>
	public class HeroIconViewModel : HeroIconViewModelBase, IViewModelUframeData
	{
	    /// <summary>
	    /// Localize.Get runs once per instance, when the field initializers run during
	    /// construction. A later language change does not update these strings on an existing
	    /// instance.
	    /// </summary>
	    public readonly string EXP_FORMAT = Localize.Get("EXP_FORMAT"); 
 		/// <summary>
 		/// GOLD_FORMAT and TOPAZ_FORMAT are looked up the same way as EXP_FORMAT. Being readonly,
 		/// they can only be assigned in an initializer or in a constructor of this class.
 		/// </summary>
 		public readonly string GOLD_FORMAT = Localize.Get("GOLD_FORMAT"); 
 		public readonly string TOPAZ_FORMAT = Localize.Get("TOPAZ_FORMAT"); 
 		/// <summary>
 		/// Plain field, not an observable property. Changing it raises no change notification, and
 		/// it is not listed in FillProperties.
 		/// </summary>
 		public bool IsInvalidateInShop;
		/// <summary>
		/// UserHeroCollectionId is 0 until something assigns it. It is stored apart from Hero and
		/// Index, and nothing in this class keeps the three in step.
		/// </summary>
		public long UserHeroCollectionId;
		/// <summary>
		/// May be null. Any caller must check it before invoking.
		/// </summary>
		public System.Action CallbackRefreshMainData;
		/// <summary>
		/// Starts as true. Like the fields above, it is a plain field with no change notification.
		/// </summary>
		public bool Interactable = true;

        /// <summary>
        /// Only forwards the id. In C#, the field initializers above, including the three
        /// Localize.Get calls, run before the base ViewModel constructor.
        /// </summary>
        public HeroIconViewModel(string id) : base(id) {  }
        /// <summary>
        /// Typed view of ViewModelUframeData. The getter uses an explicit cast. It returns null
        /// when nothing is stored, and throws InvalidCastException when the stored object is not a
        /// HeroIconData.
        /// </summary>
        public HeroIconData Data
		{
			// The cast runs again on every read and nothing is cached. A new value stored in
			// ViewModelUframeData shows up on the next read of Data.
			get { return (HeroIconData)ViewModelUframeData; }
			// Data and ViewModelUframeData share one storage slot, so either setter replaces what
			// the other stored. Setting Data does not touch Hero or any other observable value.
			set { ViewModelUframeData = value; }
		}

		/// <summary>
		/// Backing storage for Data. It accepts any ViewModelUframeData, so only the Data getter
		/// checks the concrete type.
		/// </summary>
		public ViewModelUframeData ViewModelUframeData { get; set; }
        
	}
