/*
 * Connects a Unity settings popup to its SettingPopupViewModel through the uFrame MVVM view base.
 * Values set in the inspector are copied onto a new view model by InitializeViewModel. Bind then
 * subscribes overridable change handlers to the view model's properties and links UI Toggles to
 * its bool properties, with one _Bind flag switching all of a property's bindings. The Execute
 * methods work the other way: each pushes a new command object, with the view model as Sender,
 * onto one of the view model's command streams. Bind and every Execute method reach the view model
 * through SettingPopup, so ViewModelObject must already hold a SettingPopupViewModel when they
 * run.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
		
/// <summary>
/// The change handlers here are empty virtual methods, so a subclass supplies the popup's reactions
/// while this class keeps the serialized fields, the seeding of the view model and the binding
/// order.
/// </summary>
public class SettingPopupViewBase : uFrame.MVVM.Views.ViewBase {
    /// <summary>
    /// The <see cref="UserSetting" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public UserSetting _UserSetting;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _ViewNotification;
    /// <summary>
    /// The <see cref="string" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public string _UserId;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _QueueX2;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _SkipCriticalAnim;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _SoundOff;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _QueueX1;
    /// <summary>
    /// The <see cref="int" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public int _SoundVolume;
    /// <summary>
    /// The <see cref="int" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public int _MusicVolume;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _QueueX3;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _SkipSkillAnim;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _DungeonOpen;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _ArenaStamina;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _AdventureStamina;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _EndTimeGuildBattle;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _MusicOff;
    /// <summary>
    /// The <see cref="string" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public string _Version;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _EndPrepareGuildBattle;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _QueueX4;
    /// <summary>
    /// The <see cref="bool" /> that will be set on the <see cref="SettingPopupViewModel" /> when it is created.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public bool _QueueX5;
    /// <summary>
    /// Passed as the third argument of BindProperty when Bind subscribes ViewNotificationChanged;
    /// each property bound to a handler has one such flag, set per property in the inspector, while
    /// Toggle bindings take none. FormerlySerializedAs makes Unity read a value saved under the
    /// listed field name into this field, so existing scenes and prefabs keep their setting.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_ViewNotificationonlyWhenChanged")]
    [UFGroup("ViewNotification")]
    protected bool _ViewNotificationOnlyWhenChanged;
    /// <summary>
    /// UserId has no Toggle field. Five properties, UserId, SoundVolume, UserSetting, Version and
    /// MusicVolume, are bound only to their handlers and never to a UI control in this class.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("UserId")]
    [FormerlySerializedAs("_UserIdonlyWhenChanged")]
    protected bool _UserIdOnlyWhenChanged;
    /// <summary>
    /// Linked to SoundOffProperty by BindToggleToProperty in Bind when _BindSoundOff is true. The
    /// same flag also subscribes SoundOffChanged, so the Toggle and the handler cannot be switched
    /// separately. Each of the fifteen bool properties has one such Toggle field.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("SoundOff")]
    [FormerlySerializedAs("_SoundOfftoggle")]
    protected UnityEngine.UI.Toggle _SoundOffToggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("EndTimeGuildBattle")]
    [FormerlySerializedAs("_EndTimeGuildBattletoggle")]
    protected UnityEngine.UI.Toggle _EndTimeGuildBattleToggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("SkipSkillAnim")]
    [FormerlySerializedAs("_SkipSkillAnimonlyWhenChanged")]
    protected bool _SkipSkillAnimOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("SkipCriticalAnim")]
    [FormerlySerializedAs("_SkipCriticalAnimonlyWhenChanged")]
    protected bool _SkipCriticalAnimOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("QueueX3")]
    [FormerlySerializedAs("_QueueX3toggle")]
    protected UnityEngine.UI.Toggle _QueueX3Toggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("EndTimeGuildBattle")]
    [FormerlySerializedAs("_EndTimeGuildBattleonlyWhenChanged")]
    protected bool _EndTimeGuildBattleOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("ArenaStamina")]
    [FormerlySerializedAs("_ArenaStaminatoggle")]
    protected UnityEngine.UI.Toggle _ArenaStaminaToggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("QueueX2")]
    [FormerlySerializedAs("_QueueX2toggle")]
    protected UnityEngine.UI.Toggle _QueueX2Toggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("SkipSkillAnim")]
    [FormerlySerializedAs("_SkipSkillAnimtoggle")]
    protected UnityEngine.UI.Toggle _SkipSkillAnimToggle;
    /// <summary>
    /// SoundVolume has a handler flag but no Toggle, so the volume reaches the view only through
    /// SoundVolumeChanged.
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("SoundVolume")]
    [FormerlySerializedAs("_SoundVolumeonlyWhenChanged")]
    protected bool _SoundVolumeOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("DungeonOpen")]
    [FormerlySerializedAs("_DungeonOpentoggle")]
    protected UnityEngine.UI.Toggle _DungeonOpenToggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("ArenaStamina")]
    [FormerlySerializedAs("_ArenaStaminaonlyWhenChanged")]
    protected bool _ArenaStaminaOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("QueueX2")]
    [FormerlySerializedAs("_QueueX2onlyWhenChanged")]
    protected bool _QueueX2OnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("UserSetting")]
    [FormerlySerializedAs("_UserSettingonlyWhenChanged")]
    protected bool _UserSettingOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("AdventureStamina")]
    [FormerlySerializedAs("_AdventureStaminatoggle")]
    protected UnityEngine.UI.Toggle _AdventureStaminaToggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Version")]
    [FormerlySerializedAs("_VersiononlyWhenChanged")]
    protected bool _VersionOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("QueueX1")]
    [FormerlySerializedAs("_QueueX1onlyWhenChanged")]
    protected bool _QueueX1OnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("MusicOff")]
    [FormerlySerializedAs("_MusicOfftoggle")]
    protected UnityEngine.UI.Toggle _MusicOffToggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("ViewNotification")]
    [FormerlySerializedAs("_ViewNotificationtoggle")]
    protected UnityEngine.UI.Toggle _ViewNotificationToggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("MusicVolume")]
    [FormerlySerializedAs("_MusicVolumeonlyWhenChanged")]
    protected bool _MusicVolumeOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("QueueX3")]
    [FormerlySerializedAs("_QueueX3onlyWhenChanged")]
    protected bool _QueueX3OnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("EndPrepareGuildBattle")]
    [FormerlySerializedAs("_EndPrepareGuildBattleonlyWhenChanged")]
    protected bool _EndPrepareGuildBattleOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("AdventureStamina")]
    [FormerlySerializedAs("_AdventureStaminaonlyWhenChanged")]
    protected bool _AdventureStaminaOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("QueueX1")]
    [FormerlySerializedAs("_QueueX1toggle")]
    protected UnityEngine.UI.Toggle _QueueX1Toggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("MusicOff")]
    [FormerlySerializedAs("_MusicOffonlyWhenChanged")]
    protected bool _MusicOffOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("DungeonOpen")]
    [FormerlySerializedAs("_DungeonOpenonlyWhenChanged")]
    protected bool _DungeonOpenOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("EndPrepareGuildBattle")]
    [FormerlySerializedAs("_EndPrepareGuildBattletoggle")]
    protected UnityEngine.UI.Toggle _EndPrepareGuildBattleToggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("SoundOff")]
    [FormerlySerializedAs("_SoundOffonlyWhenChanged")]
    protected bool _SoundOffOnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("SkipCriticalAnim")]
    [FormerlySerializedAs("_SkipCriticalAnimtoggle")]
    protected UnityEngine.UI.Toggle _SkipCriticalAnimToggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("QueueX4")]
    [FormerlySerializedAs("_QueueX4toggle")]
    protected UnityEngine.UI.Toggle _QueueX4Toggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("QueueX5")]
    [FormerlySerializedAs("_QueueX5toggle")]
    protected UnityEngine.UI.Toggle _QueueX5Toggle;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("QueueX4")]
    [FormerlySerializedAs("_QueueX4onlyWhenChanged")]
    protected bool _QueueX4OnlyWhenChanged;
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("QueueX5")]
    [FormerlySerializedAs("_QueueX5onlyWhenChanged")]
    protected bool _QueueX5OnlyWhenChanged;
    /// <summary>
    /// The _Bind flags start true and, being public, are serialized by Unity without
    /// SerializeField, so a value saved in the inspector replaces the initializer. Setting one
    /// false makes Bind skip every binding for that property, both its Toggle link and its handler
    /// subscription. The UFToggleGroup name matches the UFGroup name on that property's other
    /// fields.
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("ViewNotification")]
    public bool _BindViewNotification = true;
    [HideInInspector()]
    [UFToggleGroup("UserId")]
    public bool _BindUserId = true;
    [HideInInspector()]
    [UFToggleGroup("SoundOff")]
    public bool _BindSoundOff = true;
    [HideInInspector()]
    [UFToggleGroup("EndTimeGuildBattle")]
    public bool _BindEndTimeGuildBattle = true;
    [HideInInspector()]
    [UFToggleGroup("SkipSkillAnim")]
    public bool _BindSkipSkillAnim = true;
    [HideInInspector()]
    [UFToggleGroup("SkipCriticalAnim")]
    public bool _BindSkipCriticalAnim = true;
    [HideInInspector()]
    [UFToggleGroup("QueueX3")]
    public bool _BindQueueX3 = true;
    [HideInInspector()]
    [UFToggleGroup("ArenaStamina")]
    public bool _BindArenaStamina = true;
    [HideInInspector()]
    [UFToggleGroup("QueueX2")]
    public bool _BindQueueX2 = true;
    [HideInInspector()]
    [UFToggleGroup("SoundVolume")]
    public bool _BindSoundVolume = true;
    [HideInInspector()]
    [UFToggleGroup("DungeonOpen")]
    public bool _BindDungeonOpen = true;
    [HideInInspector()]
    [UFToggleGroup("UserSetting")]
    public bool _BindUserSetting = true;
    [HideInInspector()]
    [UFToggleGroup("AdventureStamina")]
    public bool _BindAdventureStamina = true;
    [HideInInspector()]
    [UFToggleGroup("Version")]
    public bool _BindVersion = true;
    [HideInInspector()]
    [UFToggleGroup("QueueX1")]
    public bool _BindQueueX1 = true;
    [HideInInspector()]
    [UFToggleGroup("MusicOff")]
    public bool _BindMusicOff = true;
    [HideInInspector()]
    [UFToggleGroup("MusicVolume")]
    public bool _BindMusicVolume = true;
    [HideInInspector()]
    [UFToggleGroup("EndPrepareGuildBattle")]
    public bool _BindEndPrepareGuildBattle = true;
    [HideInInspector()]
    [UFToggleGroup("QueueX4")]
    public bool _BindQueueX4 = true;
    [HideInInspector()]
    [UFToggleGroup("QueueX5")]
    public bool _BindQueueX5 = true;
    /// <summary>
    /// Returns the base value unchanged, leaving a subclass free to override it with another
    /// identifier.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    /// <summary>
    /// Reports SettingPopupViewModel as this view's view-model type; it has to agree with the casts
    /// in InitializeViewModel and SettingPopup, which throw InvalidCastException for any other
    /// type.
    /// </summary>
    public override System.Type ViewModelType {
        get {
            return typeof(SettingPopupViewModel);
        }
    }
    /// <summary>
    /// Typed access to ViewModelObject. A null ViewModelObject casts to null, and the property
    /// reads in Bind and in the Execute methods then throw NullReferenceException; a view model of
    /// another type throws InvalidCastException here.
    /// </summary>
    public SettingPopupViewModel SettingPopup {
        get {
            return ((SettingPopupViewModel)(ViewModelObject));
        }
    }
    /// <summary>
    /// Seeds a newly created view model with the twenty values held by this view's serialized
    /// fields.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        // The base runs first, so if it sets any of these properties the inspector values assigned
        // below replace them.
        base.InitializeViewModel(model);
        // Throws InvalidCastException if the framework hands in a view model of another type.
        var casted = ((SettingPopupViewModel)(model));
        casted.UserSetting = this._UserSetting;
        casted.ViewNotification = this._ViewNotification;
        casted.UserId = this._UserId;
        casted.QueueX2 = this._QueueX2;
        casted.SkipCriticalAnim = this._SkipCriticalAnim;
        casted.SoundOff = this._SoundOff;
        casted.QueueX1 = this._QueueX1;
        // No range check happens here: whatever int the inspector holds, such as -3 or 500,
        // becomes the starting SoundVolume, and the same holds for MusicVolume below.
        casted.SoundVolume = this._SoundVolume;
        casted.MusicVolume = this._MusicVolume;
        casted.QueueX3 = this._QueueX3;
        casted.SkipSkillAnim = this._SkipSkillAnim;
        casted.DungeonOpen = this._DungeonOpen;
        casted.ArenaStamina = this._ArenaStamina;
        casted.AdventureStamina = this._AdventureStamina;
        casted.EndTimeGuildBattle = this._EndTimeGuildBattle;
        casted.MusicOff = this._MusicOff;
        casted.Version = this._Version;
        casted.EndPrepareGuildBattle = this._EndPrepareGuildBattle;
        casted.QueueX4 = this._QueueX4;
        casted.QueueX5 = this._QueueX5;
    }
    /// <summary>
    /// This is used to bind the view's event handlers to it's view model.
    /// </summary>
    public override void Bind() {
        // Base bindings are made first. The blocks below follow a fixed order that is not grouped
        // by property: each bool property gets one block linking its Toggle and another
        // subscribing its handler, both guarded by the same _Bind flag.
        base.Bind();
        // Example: with _BindViewNotification true, this subscribes ViewNotificationChanged, and a
        // later block links _ViewNotificationToggle; with it false, neither binding is made.
        if (this._BindViewNotification) {
            this.BindProperty(this.SettingPopup.ViewNotificationProperty, this.ViewNotificationChanged, this._ViewNotificationOnlyWhenChanged);
        }
        if (this._BindUserId) {
            this.BindProperty(this.SettingPopup.UserIdProperty, this.UserIdChanged, this._UserIdOnlyWhenChanged);
        }
        if (this._BindSoundOff) {
            // BindToggleToProperty connects the Toggle to the property directly; unlike
            // BindProperty it takes no OnlyWhenChanged flag and calls no handler of this class.
            this.BindToggleToProperty(this._SoundOffToggle, this.SettingPopup.SoundOffProperty);
        }
        if (this._BindEndTimeGuildBattle) {
            this.BindToggleToProperty(this._EndTimeGuildBattleToggle, this.SettingPopup.EndTimeGuildBattleProperty);
        }
        if (this._BindSkipSkillAnim) {
            this.BindProperty(this.SettingPopup.SkipSkillAnimProperty, this.SkipSkillAnimChanged, this._SkipSkillAnimOnlyWhenChanged);
        }
        if (this._BindSkipCriticalAnim) {
            this.BindProperty(this.SettingPopup.SkipCriticalAnimProperty, this.SkipCriticalAnimChanged, this._SkipCriticalAnimOnlyWhenChanged);
        }
        if (this._BindQueueX3) {
            this.BindToggleToProperty(this._QueueX3Toggle, this.SettingPopup.QueueX3Property);
        }
        // Second block guarded by _BindEndTimeGuildBattle: the first linked the Toggle, and this
        // one subscribes EndTimeGuildBattleChanged.
        if (this._BindEndTimeGuildBattle) {
            this.BindProperty(this.SettingPopup.EndTimeGuildBattleProperty, this.EndTimeGuildBattleChanged, this._EndTimeGuildBattleOnlyWhenChanged);
        }
        if (this._BindArenaStamina) {
            this.BindToggleToProperty(this._ArenaStaminaToggle, this.SettingPopup.ArenaStaminaProperty);
        }
        if (this._BindQueueX2) {
            this.BindToggleToProperty(this._QueueX2Toggle, this.SettingPopup.QueueX2Property);
        }
        if (this._BindSkipSkillAnim) {
            this.BindToggleToProperty(this._SkipSkillAnimToggle, this.SettingPopup.SkipSkillAnimProperty);
        }
        if (this._BindSoundVolume) {
            // Handler only: the Increase and Decrease commands do not touch the screen themselves,
            // so any new SoundVolume value shows up here through SoundVolumeChanged.
            this.BindProperty(this.SettingPopup.SoundVolumeProperty, this.SoundVolumeChanged, this._SoundVolumeOnlyWhenChanged);
        }
        if (this._BindDungeonOpen) {
            this.BindToggleToProperty(this._DungeonOpenToggle, this.SettingPopup.DungeonOpenProperty);
        }
        if (this._BindArenaStamina) {
            this.BindProperty(this.SettingPopup.ArenaStaminaProperty, this.ArenaStaminaChanged, this._ArenaStaminaOnlyWhenChanged);
        }
        if (this._BindQueueX2) {
            this.BindProperty(this.SettingPopup.QueueX2Property, this.QueueX2Changed, this._QueueX2OnlyWhenChanged);
        }
        if (this._BindUserSetting) {
            // UserSettingChanged receives the whole UserSetting value, with
            // _UserSettingOnlyWhenChanged passed through as for the other handlers.
            this.BindProperty(this.SettingPopup.UserSettingProperty, this.UserSettingChanged, this._UserSettingOnlyWhenChanged);
        }
        if (this._BindAdventureStamina) {
            this.BindToggleToProperty(this._AdventureStaminaToggle, this.SettingPopup.AdventureStaminaProperty);
        }
        if (this._BindVersion) {
            // Version is bound only to its handler, so showing it is left to an override of
            // VersionChanged.
            this.BindProperty(this.SettingPopup.VersionProperty, this.VersionChanged, this._VersionOnlyWhenChanged);
        }
        if (this._BindQueueX1) {
            this.BindProperty(this.SettingPopup.QueueX1Property, this.QueueX1Changed, this._QueueX1OnlyWhenChanged);
        }
        if (this._BindMusicOff) {
            this.BindToggleToProperty(this._MusicOffToggle, this.SettingPopup.MusicOffProperty);
        }
        if (this._BindViewNotification) {
            this.BindToggleToProperty(this._ViewNotificationToggle, this.SettingPopup.ViewNotificationProperty);
        }
        if (this._BindMusicVolume) {
            // MusicVolume, like SoundVolume, has no Toggle; the music volume commands depend on
            // this subscription to update the view.
            this.BindProperty(this.SettingPopup.MusicVolumeProperty, this.MusicVolumeChanged, this._MusicVolumeOnlyWhenChanged);
        }
        if (this._BindQueueX3) {
            this.BindProperty(this.SettingPopup.QueueX3Property, this.QueueX3Changed, this._QueueX3OnlyWhenChanged);
        }
        if (this._BindEndPrepareGuildBattle) {
            this.BindProperty(this.SettingPopup.EndPrepareGuildBattleProperty, this.EndPrepareGuildBattleChanged, this._EndPrepareGuildBattleOnlyWhenChanged);
        }
        if (this._BindAdventureStamina) {
            this.BindProperty(this.SettingPopup.AdventureStaminaProperty, this.AdventureStaminaChanged, this._AdventureStaminaOnlyWhenChanged);
        }
        if (this._BindQueueX1) {
            this.BindToggleToProperty(this._QueueX1Toggle, this.SettingPopup.QueueX1Property);
        }
        if (this._BindMusicOff) {
            this.BindProperty(this.SettingPopup.MusicOffProperty, this.MusicOffChanged, this._MusicOffOnlyWhenChanged);
        }
        if (this._BindDungeonOpen) {
            this.BindProperty(this.SettingPopup.DungeonOpenProperty, this.DungeonOpenChanged, this._DungeonOpenOnlyWhenChanged);
        }
        if (this._BindEndPrepareGuildBattle) {
            this.BindToggleToProperty(this._EndPrepareGuildBattleToggle, this.SettingPopup.EndPrepareGuildBattleProperty);
        }
        if (this._BindSoundOff) {
            this.BindProperty(this.SettingPopup.SoundOffProperty, this.SoundOffChanged, this._SoundOffOnlyWhenChanged);
        }
        if (this._BindSkipCriticalAnim) {
            this.BindToggleToProperty(this._SkipCriticalAnimToggle, this.SettingPopup.SkipCriticalAnimProperty);
        }
        if (this._BindQueueX4) {
            this.BindToggleToProperty(this._QueueX4Toggle, this.SettingPopup.QueueX4Property);
        }
        if (this._BindQueueX5) {
            this.BindToggleToProperty(this._QueueX5Toggle, this.SettingPopup.QueueX5Property);
        }
        if (this._BindQueueX4) {
            this.BindProperty(this.SettingPopup.QueueX4Property, this.QueueX4Changed, this._QueueX4OnlyWhenChanged);
        }
        // Last binding. Adding a property means adding its serialized field, its _Bind flag, its
        // assignment in InitializeViewModel, its blocks here and, for a BindProperty block, a
        // handler method.
        if (this._BindQueueX5) {
            this.BindProperty(this.SettingPopup.QueueX5Property, this.QueueX5Changed, this._QueueX5OnlyWhenChanged);
        }
    }
    /// <summary>
    /// Empty hook that receives the ViewNotification value through the binding made in Bind; a
    /// subclass overrides it. It is never called when _BindViewNotification is false, and the same
    /// holds for every handler below and its own flag.
    /// </summary>
    public virtual void ViewNotificationChanged(bool arg1) {
    }
    /// <summary>
    /// Receives the UserId string; nothing in this class puts it on screen, so an override has to.
    /// </summary>
    public virtual void UserIdChanged(string arg1) {
    }
    public virtual void SkipSkillAnimChanged(bool arg1) {
    }
    public virtual void SkipCriticalAnimChanged(bool arg1) {
    }
    public virtual void EndTimeGuildBattleChanged(bool arg1) {
    }
    /// <summary>
    /// Receives the SoundVolume int exactly as the view model holds it; no clamping is done on this
    /// side.
    /// </summary>
    public virtual void SoundVolumeChanged(int arg1) {
    }
    public virtual void ArenaStaminaChanged(bool arg1) {
    }
    public virtual void QueueX2Changed(bool arg1) {
    }
    /// <summary>
    /// Receives the UserSetting object held by the view model's UserSettingProperty.
    /// </summary>
    public virtual void UserSettingChanged(UserSetting arg1) {
    }
    /// <summary>
    /// Receives the Version string; only this hook can show it, since no control is bound to it.
    /// </summary>
    public virtual void VersionChanged(string arg1) {
    }
    public virtual void QueueX1Changed(bool arg1) {
    }
    /// <summary>
    /// Receives the MusicVolume int, the counterpart of SoundVolumeChanged for music.
    /// </summary>
    public virtual void MusicVolumeChanged(int arg1) {
    }
    public virtual void QueueX3Changed(bool arg1) {
    }
    public virtual void EndPrepareGuildBattleChanged(bool arg1) {
    }
    public virtual void AdventureStaminaChanged(bool arg1) {
    }
    public virtual void MusicOffChanged(bool arg1) {
    }
    public virtual void DungeonOpenChanged(bool arg1) {
    }
    public virtual void SoundOffChanged(bool arg1) {
    }
    public virtual void QueueX4Changed(bool arg1) {
    }
    public virtual void QueueX5Changed(bool arg1) {
    }
    /// <summary>
    /// Each Execute method builds a fresh command object on every call and sets only Sender, to
    /// this view's view model, before pushing it with OnNext to whatever subscribes to that stream.
    /// </summary>
    public virtual void ExecuteOnShow() {
        this.SettingPopup.OnShow.OnNext(new OnShowCommand() {
                    Sender = this.SettingPopup
                });
    }
    /// <summary>
    /// ShowPolicy, ShowTerm and ShowFund only publish their commands; this view opens nothing by
    /// itself.
    /// </summary>
    public virtual void ExecuteShowPolicy() {
        this.SettingPopup.ShowPolicy.OnNext(new ShowPolicyCommand() {
                    Sender = this.SettingPopup
                });
    }
    /// <summary>
    /// Publishes the request only and does not change SoundVolume. A new value set by whatever
    /// handles the command comes back through SoundVolumeProperty to SoundVolumeChanged, and only
    /// when _BindSoundVolume is true.
    /// </summary>
    public virtual void ExecuteIncreaseSoundVolume() {
        this.SettingPopup.IncreaseSoundVolume.OnNext(new IncreaseSoundVolumeCommand() {
                    Sender = this.SettingPopup
                });
    }
    public virtual void ExecuteShowTerm() {
        this.SettingPopup.ShowTerm.OnNext(new ShowTermCommand() {
                    Sender = this.SettingPopup
                });
    }
    /// <summary>
    /// Mirror of ExecuteIncreaseSoundVolume; any lowering of the value happens in the command's
    /// handler, not here.
    /// </summary>
    public virtual void ExecuteDecreaseSoundVolume() {
        this.SettingPopup.DecreaseSoundVolume.OnNext(new DecreaseSoundVolumeCommand() {
                    Sender = this.SettingPopup
                });
    }
    /// <summary>
    /// Publishes CloseCommand; the view neither hides nor destroys itself in this method.
    /// </summary>
    public virtual void ExecuteClose() {
        this.SettingPopup.Close.OnNext(new CloseCommand() {
                    Sender = this.SettingPopup
                });
    }
    /// <summary>
    /// Same pattern as the sound commands, with the result reaching the view through
    /// MusicVolumeChanged when _BindMusicVolume is true.
    /// </summary>
    public virtual void ExecuteIncreaseMusicVolume() {
        this.SettingPopup.IncreaseMusicVolume.OnNext(new IncreaseMusicVolumeCommand() {
                    Sender = this.SettingPopup
                });
    }
    /// <summary>
    /// The command carries no id of its own; a handler gets UserId from the view model given as
    /// Sender.
    /// </summary>
    public virtual void ExecuteCopyUserId() {
        this.SettingPopup.CopyUserId.OnNext(new CopyUserIdCommand() {
                    Sender = this.SettingPopup
                });
    }
    public virtual void ExecuteShowFund() {
        this.SettingPopup.ShowFund.OnNext(new ShowFundCommand() {
                    Sender = this.SettingPopup
                });
    }
    /// <summary>
    /// Mirror of ExecuteIncreaseMusicVolume for lowering the music volume.
    /// </summary>
    public virtual void ExecuteDecreaseMusicVolume() {
        this.SettingPopup.DecreaseMusicVolume.OnNext(new DecreaseMusicVolumeCommand() {
                    Sender = this.SettingPopup
                });
    }
}
