/*
 * Links a hero icon UI object to a HeroIconViewModel in both directions. Values set in the
 * inspector seed the model through InitializeViewModel. Bind then subscribes to the model's
 * properties, commands and one button, guided by a toggle flag for each member, and sends every
 * notification to an empty virtual handler that a subclass overrides. The Execute methods go the
 * other way: each builds a fresh command object with the model as sender and pushes it into the
 * model's command stream. Every model access goes through the HeroIcon property, which casts the
 * shared ViewModelObject, so all of these paths need a HeroIconViewModel to be attached.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
/// <summary>
/// Base view for a hero icon: it holds seed values and binding switches, wires model notifications
/// to overridable hooks and exposes helpers that raise model commands.
/// </summary>
public class HeroIconViewBase : uFrame.MVVM.Views.ViewBase
{
    /// <summary>
    /// Seed values for the model, one per property, serialized but hidden from the default
    /// inspector and grouped under the UFGroup label; InitializeViewModel copies each into the
    /// model property of the same name, so renaming one here without updating that method leaves
    /// the model property at whatever it held before.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public UserHero _Hero;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsNew;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroIconDataType _DataType;
    /// <summary>
    /// DataType is seeded into the model like the others, but Bind has no toggle or handler for it,
    /// so later changes to DataType call nothing in this class.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroIconLabelStatus _LabelStatus;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _HP;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Label;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _BeExp;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _PercentExp;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Speed;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _DoubleExp;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _MaxLevel;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Attack;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _OverlimitTime;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Defence;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsLeader;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsHighlightLabel;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsCollected;
    /// <summary>
    /// Icon is a long, while most numeric seeds here are int or float; IconChanged and the
    /// BindProperty call below use the same long type, so all three must change together if the
    /// type changes.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public long _Icon;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Level;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroType _HeroType;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Name;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public RarityType _Rarity;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Index;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsInDeck;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroIconStatusType _IconStatus;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsLock;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Gold;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Topaz;
    /// <summary>
    /// Per-property flags passed as the third argument of the matching BindProperty call in Bind;
    /// FormerlySerializedAs keeps values saved under the older lower-case field names, so renaming
    /// these again needs another such attribute or saved settings are lost.
    /// </summary>
    [UFGroup("LabelStatus")]
    [FormerlySerializedAs("_LabelStatusonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _LabelStatusOnlyWhenChanged = false;
    [UFGroup("Attack")]
    [FormerlySerializedAs("_AttackonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _AttackOnlyWhenChanged = false;
    [UFGroup("OverlimitTime")]
    [FormerlySerializedAs("_OverlimitTimeonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _OverlimitTimeOnlyWhenChanged = false;
    [UFGroup("HeroType")]
    [FormerlySerializedAs("_HeroTypeonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _HeroTypeOnlyWhenChanged = false;
    [UFGroup("Speed")]
    [FormerlySerializedAs("_SpeedonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _SpeedOnlyWhenChanged = false;
    [UFGroup("HP")]
    [FormerlySerializedAs("_HPonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _HPOnlyWhenChanged = false;
    [UFGroup("PercentExp")]
    [FormerlySerializedAs("_PercentExponlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _PercentExpOnlyWhenChanged = false;
    [UFGroup("IsNew")]
    [FormerlySerializedAs("_IsNewonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _IsNewOnlyWhenChanged = false;
    [UFGroup("IsHighlightLabel")]
    [FormerlySerializedAs("_IsHighlightLabelonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _IsHighlightLabelOnlyWhenChanged = false;
    [UFGroup("BeExp")]
    [FormerlySerializedAs("_BeExponlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _BeExpOnlyWhenChanged = false;
    [UFGroup("MaxLevel")]
    [FormerlySerializedAs("_MaxLevelonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _MaxLevelOnlyWhenChanged = false;
    [UFGroup("DoubleExp")]
    [FormerlySerializedAs("_DoubleExponlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _DoubleExpOnlyWhenChanged = false;
    [UFGroup("IsCollected")]
    [FormerlySerializedAs("_IsCollectedonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _IsCollectedOnlyWhenChanged = false;
    [UFGroup("Hero")]
    [FormerlySerializedAs("_HeroonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _HeroOnlyWhenChanged = false;
    [UFGroup("Defence")]
    [FormerlySerializedAs("_DefenceonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _DefenceOnlyWhenChanged = false;
    [UFGroup("IsLeader")]
    [FormerlySerializedAs("_IsLeaderonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _IsLeaderOnlyWhenChanged = false;
    [UFGroup("Label")]
    [FormerlySerializedAs("_LabelonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _LabelOnlyWhenChanged = false;
    [UFGroup("Level")]
    [FormerlySerializedAs("_LevelonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _LevelOnlyWhenChanged = false;
    [UFGroup("Name")]
    [FormerlySerializedAs("_NameonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _NameOnlyWhenChanged = false;
    [UFGroup("Rarity")]
    [FormerlySerializedAs("_RarityonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _RarityOnlyWhenChanged = false;
    [UFGroup("Icon")]
    [FormerlySerializedAs("_IcononlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _IconOnlyWhenChanged = false;
    [UFGroup("IconStatus")]
    [FormerlySerializedAs("_IconStatusonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _IconStatusOnlyWhenChanged = false;
    [UFGroup("IsInDeck")]
    [FormerlySerializedAs("_IsInDeckonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _IsInDeckOnlyWhenChanged = false;
    /// <summary>
    /// Button whose clicks Bind forwards to the model's OnClickHeroIcon command when
    /// _BindOnClickHeroIcon is set; it is only read inside that guarded branch, so with the toggle
    /// off it can stay unassigned.
    /// </summary>
    [UFGroup("OnClickHeroIcon")]
    [FormerlySerializedAs("_OnClickHeroIconbutton")]
    [SerializeField]
    [HideInInspector]
    protected Button _OnClickHeroIconButton;
    [UFGroup("Index")]
    [FormerlySerializedAs("_IndexonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _IndexOnlyWhenChanged = false;
    [UFGroup("IsLock")]
    [FormerlySerializedAs("_IsLockonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _IsLockOnlyWhenChanged = false;
    [UFGroup("Gold")]
    [FormerlySerializedAs("_GoldonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _GoldOnlyWhenChanged = false;
    [UFGroup("Topaz")]
    [FormerlySerializedAs("_TopazonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _TopazOnlyWhenChanged = false;
    /// <summary>
    /// Switches read by Bind, one per subscription, all on by default; turning one off skips that
    /// subscription entirely, so the matching handler or button is never wired by this class. They
    /// are HideInInspector but not marked SerializeField, which public fields do not need to be
    /// serialized.
    /// </summary>
    [UFToggleGroup("OnEffect")]
    [HideInInspector]
    public bool _BindOnEffect = true;
    [UFToggleGroup("LabelStatus")]
    [HideInInspector]
    public bool _BindLabelStatus = true;
    [UFToggleGroup("Attack")]
    [HideInInspector]
    public bool _BindAttack = true;
    [UFToggleGroup("OverlimitTime")]
    [HideInInspector]
    public bool _BindOverlimitTime = true;
    [UFToggleGroup("HeroType")]
    [HideInInspector]
    public bool _BindHeroType = true;
    [UFToggleGroup("Speed")]
    [HideInInspector]
    public bool _BindSpeed = true;
    [UFToggleGroup("HP")]
    [HideInInspector]
    public bool _BindHP = true;
    [UFToggleGroup("PercentExp")]
    [HideInInspector]
    public bool _BindPercentExp = true;
    [UFToggleGroup("IsNew")]
    [HideInInspector]
    public bool _BindIsNew = true;
    /// <summary>
    /// Toggle for a command subscription rather than a property, so with it off
    /// UpdatePositionExecuted is not called when the model's UpdatePosition command runs.
    /// </summary>
    [UFToggleGroup("UpdatePosition")]
    [HideInInspector]
    public bool _BindUpdatePosition = true;
    [UFToggleGroup("OnInitHeroIcon")]
    [HideInInspector]
    public bool _BindOnInitHeroIcon = true;
    [UFToggleGroup("OnChangeLabel")]
    [HideInInspector]
    public bool _BindOnChangeLabel = true;
    [UFToggleGroup("IsHighlightLabel")]
    [HideInInspector]
    public bool _BindIsHighlightLabel = true;
    [UFToggleGroup("BeExp")]
    [HideInInspector]
    public bool _BindBeExp = true;
    [UFToggleGroup("MaxLevel")]
    [HideInInspector]
    public bool _BindMaxLevel = true;
    [UFToggleGroup("DoubleExp")]
    [HideInInspector]
    public bool _BindDoubleExp = true;
    [UFToggleGroup("IsCollected")]
    [HideInInspector]
    public bool _BindIsCollected = true;
    [UFToggleGroup("Hero")]
    [HideInInspector]
    public bool _BindHero = true;
    [UFToggleGroup("Defence")]
    [HideInInspector]
    public bool _BindDefence = true;
    [UFToggleGroup("IsLeader")]
    [HideInInspector]
    public bool _BindIsLeader = true;
    [UFToggleGroup("Label")]
    [HideInInspector]
    public bool _BindLabel = true;
    [UFToggleGroup("Level")]
    [HideInInspector]
    public bool _BindLevel = true;
    [UFToggleGroup("Name")]
    [HideInInspector]
    public bool _BindName = true;
    [UFToggleGroup("Rarity")]
    [HideInInspector]
    public bool _BindRarity = true;
    [UFToggleGroup("Icon")]
    [HideInInspector]
    public bool _BindIcon = true;
    [UFToggleGroup("IconStatus")]
    [HideInInspector]
    public bool _BindIconStatus = true;
    [UFToggleGroup("IsInDeck")]
    [HideInInspector]
    public bool _BindIsInDeck = true;
    /// <summary>
    /// Unlike the other switches, this one guards a button-to-command binding, not a subscription
    /// to a model notification.
    /// </summary>
    [UFToggleGroup("OnClickHeroIcon")]
    [HideInInspector]
    public bool _BindOnClickHeroIcon = true;
    [UFToggleGroup("Index")]
    [HideInInspector]
    public bool _BindIndex = true;
    [UFToggleGroup("IsLock")]
    [HideInInspector]
    public bool _BindIsLock = true;
    [UFToggleGroup("Gold")]
    [HideInInspector]
    public bool _BindGold = true;
    [UFToggleGroup("Topaz")]
    [HideInInspector]
    public bool _BindTopaz = true;
    /// <summary>
    /// Overridden only to pass the base identifier through unchanged; a subclass can override it
    /// again to give this view another identifier.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    /// <summary>
    /// Reports HeroIconViewModel as the model type for this view, which matches the cast in the
    /// HeroIcon property and in InitializeViewModel.
    /// </summary>
    public override Type ViewModelType
    {
        get
        {
            return typeof (HeroIconViewModel);
        }
    }
    /// <summary>
    /// Typed access to the bound model. The cast throws InvalidCastException when ViewModelObject
    /// holds another model type, and it yields null when none is attached, so the Execute methods
    /// and Bind fail on null in that case.
    /// </summary>
    public HeroIconViewModel HeroIcon
    {
        get
        {
            return ((HeroIconViewModel)(ViewModelObject));
        }
    }
    /// <summary>
    /// Copies all the serialized seed fields into a freshly supplied model after the base class has
    /// run its own initialization on it.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        // The model arrives typed as the base ViewModel; the cast throws if another model type is
        // passed, before any property is set.
        var model_HeroIconViewModel = ((HeroIconViewModel)(model));
        // Plain assignments in a fixed order; because they go through the model's properties, any
        // change notifications they raise happen during initialization, before Bind in this class
        // has subscribed anything.
        model_HeroIconViewModel.Hero = this._Hero;
        model_HeroIconViewModel.IsNew = this._IsNew;
        // DataType gets its seed here even though no binding in this class watches it afterwards.
        model_HeroIconViewModel.DataType = this._DataType;
        model_HeroIconViewModel.LabelStatus = this._LabelStatus;
        model_HeroIconViewModel.HP = this._HP;
        model_HeroIconViewModel.Label = this._Label;
        model_HeroIconViewModel.BeExp = this._BeExp;
        model_HeroIconViewModel.PercentExp = this._PercentExp;
        model_HeroIconViewModel.Speed = this._Speed;
        model_HeroIconViewModel.DoubleExp = this._DoubleExp;
        model_HeroIconViewModel.MaxLevel = this._MaxLevel;
        model_HeroIconViewModel.Attack = this._Attack;
        model_HeroIconViewModel.OverlimitTime = this._OverlimitTime;
        model_HeroIconViewModel.Defence = this._Defence;
        model_HeroIconViewModel.IsLeader = this._IsLeader;
        model_HeroIconViewModel.IsHighlightLabel = this._IsHighlightLabel;
        model_HeroIconViewModel.IsCollected = this._IsCollected;
        model_HeroIconViewModel.Icon = this._Icon;
        model_HeroIconViewModel.Level = this._Level;
        model_HeroIconViewModel.HeroType = this._HeroType;
        model_HeroIconViewModel.Name = this._Name;
        model_HeroIconViewModel.Rarity = this._Rarity;
        model_HeroIconViewModel.Index = this._Index;
        model_HeroIconViewModel.IsInDeck = this._IsInDeck;
        model_HeroIconViewModel.IconStatus = this._IconStatus;
        model_HeroIconViewModel.IsLock = this._IsLock;
        model_HeroIconViewModel.Gold = this._Gold;
        model_HeroIconViewModel.Topaz = this._Topaz;
    }
    /// <summary>
    /// Subscribes this view to the model. Each block checks its _Bind switch, then calls
    /// BindCommandExecuted for commands, BindProperty for properties or BindButtonToCommand for the
    /// click button. Every block uses HeroIcon, so a model must already be attached when this runs.
    /// </summary>
    public override void Bind()
    {
        // The base binding runs before any subscriptions of this class, so whatever it sets up is
        // in place first.
        base.Bind();
        if ((this._BindOnEffect == true))
        {
            // Subscribes OnEffectExecuted to runs of the model's OnEffect command; ExecuteOnEffect
            // below pushes into that same stream, so calling it raises this hook when the binding
            // is on.
            this.BindCommandExecuted<OnEffectCommand>(HeroIcon.OnEffect, OnEffectExecuted);
        }
        if ((this._BindLabelStatus == true))
        {
            // Property bindings take the model's observable property, the handler and the matching
            // OnlyWhenChanged flag. For example, with _LabelStatusOnlyWhenChanged left false, the
            // flag passed here is false.
            this.BindProperty<HeroIconLabelStatus>(HeroIcon.LabelStatusProperty, LabelStatusChanged, this._LabelStatusOnlyWhenChanged);
        }
        if ((this._BindAttack == true))
        {
            this.BindProperty<int>(HeroIcon.AttackProperty, AttackChanged, this._AttackOnlyWhenChanged);
        }
        if ((this._BindOverlimitTime == true))
        {
            this.BindProperty<string>(HeroIcon.OverlimitTimeProperty, OverlimitTimeChanged, this._OverlimitTimeOnlyWhenChanged);
        }
        if ((this._BindHeroType == true))
        {
            this.BindProperty<HeroType>(HeroIcon.HeroTypeProperty, HeroTypeChanged, this._HeroTypeOnlyWhenChanged);
        }
        if ((this._BindSpeed == true))
        {
            this.BindProperty<int>(HeroIcon.SpeedProperty, SpeedChanged, this._SpeedOnlyWhenChanged);
        }
        if ((this._BindHP == true))
        {
            this.BindProperty<int>(HeroIcon.HPProperty, HPChanged, this._HPOnlyWhenChanged);
        }
        if ((this._BindPercentExp == true))
        {
            this.BindProperty<float>(HeroIcon.PercentExpProperty, PercentExpChanged, this._PercentExpOnlyWhenChanged);
        }
        if ((this._BindIsNew == true))
        {
            this.BindProperty<bool>(HeroIcon.IsNewProperty, IsNewChanged, this._IsNewOnlyWhenChanged);
        }
        if ((this._BindUpdatePosition == true))
        {
            // UpdatePosition commands raised with or without a Vector3 argument both reach
            // UpdatePositionExecuted through this one subscription.
            this.BindCommandExecuted<UpdatePositionCommand>(HeroIcon.UpdatePosition, UpdatePositionExecuted);
        }
        if ((this._BindOnInitHeroIcon == true))
        {
            this.BindCommandExecuted<OnInitHeroIconCommand>(HeroIcon.OnInitHeroIcon, OnInitHeroIconExecuted);
        }
        if ((this._BindOnChangeLabel == true))
        {
            // Both ExecuteOnChangeLabel overloads push into the OnChangeLabel stream watched here,
            // so this hook runs for either of them.
            this.BindCommandExecuted<OnChangeLabelCommand>(HeroIcon.OnChangeLabel, OnChangeLabelExecuted);
        }
        if ((this._BindIsHighlightLabel == true))
        {
            this.BindProperty<bool>(HeroIcon.IsHighlightLabelProperty, IsHighlightLabelChanged, this._IsHighlightLabelOnlyWhenChanged);
        }
        if ((this._BindBeExp == true))
        {
            this.BindProperty<int>(HeroIcon.BeExpProperty, BeExpChanged, this._BeExpOnlyWhenChanged);
        }
        if ((this._BindMaxLevel == true))
        {
            this.BindProperty<int>(HeroIcon.MaxLevelProperty, MaxLevelChanged, this._MaxLevelOnlyWhenChanged);
        }
        if ((this._BindDoubleExp == true))
        {
            this.BindProperty<float>(HeroIcon.DoubleExpProperty, DoubleExpChanged, this._DoubleExpOnlyWhenChanged);
        }
        if ((this._BindIsCollected == true))
        {
            this.BindProperty<bool>(HeroIcon.IsCollectedProperty, IsCollectedChanged, this._IsCollectedOnlyWhenChanged);
        }
        if ((this._BindHero == true))
        {
            // The Hero property carries a UserHero object; HeroChanged receives whatever object
            // the model holds, and that can be null.
            this.BindProperty<UserHero>(HeroIcon.HeroProperty, HeroChanged, this._HeroOnlyWhenChanged);
        }
        if ((this._BindDefence == true))
        {
            this.BindProperty<int>(HeroIcon.DefenceProperty, DefenceChanged, this._DefenceOnlyWhenChanged);
        }
        if ((this._BindIsLeader == true))
        {
            this.BindProperty<bool>(HeroIcon.IsLeaderProperty, IsLeaderChanged, this._IsLeaderOnlyWhenChanged);
        }
        if ((this._BindLabel == true))
        {
            this.BindProperty<string>(HeroIcon.LabelProperty, LabelChanged, this._LabelOnlyWhenChanged);
        }
        if ((this._BindLevel == true))
        {
            this.BindProperty<int>(HeroIcon.LevelProperty, LevelChanged, this._LevelOnlyWhenChanged);
        }
        if ((this._BindName == true))
        {
            this.BindProperty<string>(HeroIcon.NameProperty, NameChanged, this._NameOnlyWhenChanged);
        }
        if ((this._BindRarity == true))
        {
            this.BindProperty<RarityType>(HeroIcon.RarityProperty, RarityChanged, this._RarityOnlyWhenChanged);
        }
        if ((this._BindIcon == true))
        {
            this.BindProperty<long>(HeroIcon.IconProperty, IconChanged, this._IconOnlyWhenChanged);
        }
        if ((this._BindIconStatus == true))
        {
            this.BindProperty<HeroIconStatusType>(HeroIcon.IconStatusProperty, IconStatusChanged, this._IconStatusOnlyWhenChanged);
        }
        if ((this._BindIsInDeck == true))
        {
            this.BindProperty<bool>(HeroIcon.IsInDeckProperty, IsInDeckChanged, this._IsInDeckOnlyWhenChanged);
        }
        if ((this._BindOnClickHeroIcon == true))
        {
            // Clicks on the serialized button are routed to the model's OnClickHeroIcon command,
            // the same stream ExecuteOnClickHeroIcon pushes into from code.
            this.BindButtonToCommand<OnClickHeroIconCommand>(this._OnClickHeroIconButton, HeroIcon.OnClickHeroIcon);
        }
        if ((this._BindIndex == true))
        {
            this.BindProperty<int>(HeroIcon.IndexProperty, IndexChanged, this._IndexOnlyWhenChanged);
        }
        if ((this._BindIsLock == true))
        {
            this.BindProperty<bool>(HeroIcon.IsLockProperty, IsLockChanged, this._IsLockOnlyWhenChanged);
        }
        if ((this._BindGold == true))
        {
            this.BindProperty<int>(HeroIcon.GoldProperty, GoldChanged, this._GoldOnlyWhenChanged);
        }
        if ((this._BindTopaz == true))
        {
            // Topaz is the last binding; nothing in this method depends on the order of the
            // blocks, since each subscription is independent.
            this.BindProperty<int>(HeroIcon.TopazProperty, TopazChanged, this._TopazOnlyWhenChanged);
        }
    }
    /// <summary>
    /// Empty hook for the OnEffect command; it does nothing unless a subclass overrides it, and it
    /// is only called when _BindOnEffect was true at Bind time.
    /// </summary>
    public virtual void OnEffectExecuted(OnEffectCommand command)
    {
    }
    /// <summary>
    /// Property hooks from here on are empty overridable callbacks, each receiving the new value of
    /// its model property, typed the same as the BindProperty call that wires it.
    /// </summary>
    public virtual void LabelStatusChanged(HeroIconLabelStatus arg1)
    {
    }
    public virtual void AttackChanged(int arg1)
    {
    }
    public virtual void OverlimitTimeChanged(string arg1)
    {
    }
    public virtual void HeroTypeChanged(HeroType arg1)
    {
    }
    public virtual void SpeedChanged(int arg1)
    {
    }
    public virtual void HPChanged(int arg1)
    {
    }
    public virtual void PercentExpChanged(float arg1)
    {
    }
    public virtual void IsNewChanged(bool arg1)
    {
    }
    /// <summary>
    /// Receives the UpdatePositionCommand itself, so an override can read any Vector3 argument that
    /// ExecuteUpdatePosition(arg) set.
    /// </summary>
    public virtual void UpdatePositionExecuted(UpdatePositionCommand command)
    {
    }
    public virtual void OnInitHeroIconExecuted(OnInitHeroIconCommand command)
    {
    }
    /// <summary>
    /// Receives the command object, so an override can tell the argument-carrying
    /// ExecuteOnChangeLabel overload from the one without an argument by the command's Argument.
    /// </summary>
    public virtual void OnChangeLabelExecuted(OnChangeLabelCommand command)
    {
    }
    public virtual void IsHighlightLabelChanged(bool arg1)
    {
    }
    public virtual void BeExpChanged(int arg1)
    {
    }
    public virtual void MaxLevelChanged(int arg1)
    {
    }
    public virtual void DoubleExpChanged(float arg1)
    {
    }
    public virtual void IsCollectedChanged(bool arg1)
    {
    }
    /// <summary>
    /// Called with the hero object held by the model.
    /// </summary>
    public virtual void HeroChanged(UserHero arg1)
    {
    }
    public virtual void DefenceChanged(int arg1)
    {
    }
    public virtual void IsLeaderChanged(bool arg1)
    {
    }
    public virtual void LabelChanged(string arg1)
    {
    }
    public virtual void LevelChanged(int arg1)
    {
    }
    public virtual void NameChanged(string arg1)
    {
    }
    public virtual void RarityChanged(RarityType arg1)
    {
    }
    /// <summary>
    /// Hook for the long Icon value; its type must stay in step with the seed field and the
    /// BindProperty call.
    /// </summary>
    public virtual void IconChanged(long arg1)
    {
    }
    public virtual void IconStatusChanged(HeroIconStatusType arg1)
    {
    }
    public virtual void IsInDeckChanged(bool arg1)
    {
    }
    public virtual void IndexChanged(int arg1)
    {
    }
    public virtual void IsLockChanged(bool arg1)
    {
    }
    public virtual void GoldChanged(int arg1)
    {
    }
    public virtual void TopazChanged(int arg1)
    {
    }
    /// <summary>
    /// Raises the model's OnInitMasterHeroIcon command with the model as sender. Bind has no
    /// subscription for this command, so no hook in this class reacts to it.
    /// </summary>
    public virtual void ExecuteOnInitMasterHeroIcon()
    {
        HeroIcon.OnInitMasterHeroIcon.OnNext(new OnInitMasterHeroIconCommand() { Sender = HeroIcon });
    }
    /// <summary>
    /// Raises OnChangeLabel with only the sender set; compare the overload below that also sets
    /// Argument.
    /// </summary>
    public virtual void ExecuteOnChangeLabel()
    {
        HeroIcon.OnChangeLabel.OnNext(new OnChangeLabelCommand() { Sender = HeroIcon });
    }
    /// <summary>
    /// Each Execute helper creates a new command object per call, so two calls give two separate
    /// commands in the stream.
    /// </summary>
    public virtual void ExecuteOnEffect()
    {
        HeroIcon.OnEffect.OnNext(new OnEffectCommand() { Sender = HeroIcon });
    }
    /// <summary>
    /// Argument-free form of UpdatePosition; receivers get a command whose Argument this method
    /// does not set.
    /// </summary>
    public virtual void ExecuteUpdatePosition()
    {
        HeroIcon.UpdatePosition.OnNext(new UpdatePositionCommand() { Sender = HeroIcon });
    }
    /// <summary>
    /// Same command the bound button raises, allowing a click to be simulated from code even when
    /// _BindOnClickHeroIcon is off.
    /// </summary>
    public virtual void ExecuteOnClickHeroIcon()
    {
        HeroIcon.OnClickHeroIcon.OnNext(new OnClickHeroIconCommand() { Sender = HeroIcon });
    }
    /// <summary>
    /// Raises OnDoubleClick with the model as sender; like OnInitMasterHeroIcon, this command has
    /// no subscription in Bind.
    /// </summary>
    public virtual void ExecuteOnDoubleClick()
    {
        HeroIcon.OnDoubleClick.OnNext(new OnDoubleClickCommand() { Sender = HeroIcon });
    }
    /// <summary>
    /// Raises OnInitHeroIcon, which reaches OnInitHeroIconExecuted when _BindOnInitHeroIcon was set
    /// at Bind time.
    /// </summary>
    public virtual void ExecuteOnInitHeroIcon()
    {
        HeroIcon.OnInitHeroIcon.OnNext(new OnInitHeroIconCommand() { Sender = HeroIcon });
    }
    /// <summary>
    /// Overload that carries a label status as the command Argument, giving OnChangeLabelExecuted
    /// the status the caller passed.
    /// </summary>
    public virtual void ExecuteOnChangeLabel(HeroIconLabelStatus arg)
    {
        HeroIcon.OnChangeLabel.OnNext(new OnChangeLabelCommand() { Sender = HeroIcon, Argument = arg });
    }
    /// <summary>
    /// Overload that carries a Vector3 as the command Argument; for example, passing (1, 2, 0)
    /// makes that same vector available on the command handed to UpdatePositionExecuted.
    /// </summary>
    public virtual void ExecuteUpdatePosition(UnityEngine.Vector3 arg)
    {
        HeroIcon.UpdatePosition.OnNext(new UpdatePositionCommand() { Sender = HeroIcon, Argument = arg });
    }
}
