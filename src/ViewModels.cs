using System;
using uFrame.MVVM.ViewModels;

public class SettingPopupViewModelBase : ViewModel {
    /// <summary>
    /// Current view model for the SettingPopup, backing field for fast local property changes
    /// </summary>
    P<UserSetting> _UserSettingProperty;
    
    /// <summary>
    /// Binding for for the ViewNotification property for the SettingPopupViewModel. This will update the SettingPopupViewModel.ViewNotification value automatically.
    /// </summary>
    P<Boolean> _ViewNotificationProperty;
    
    /// <summary>
    /// Binding for for the UserId property for the SettingPopupViewModel. This will update the SettingPopupViewModel.UserId value automatically.
    /// </summary>
    P<String> _UserIdProperty;
    
    /// <summary>
    /// Binding for for the QueueX2 property for the SettingPopupViewModel. This will update the SettingPopupViewModel.QueueX2 value automatically.
    /// </summary>
    P<Boolean> _QueueX2Property;
    
    /// <summary>
    /// Binding for for the SkipCriticalAnim property for the SettingPopupViewModel. This will update the SettingPopupViewModel.SkipCriticalAnim value automatically.
    /// </summary>
    P<Boolean> _SkipCriticalAnimProperty;
    
    /// <summary>
    /// Binding for for the SoundOff property for the SettingPopupViewModel. This will update the SettingPopupViewModel.SoundOff value automatically.
    /// </summary>
    P<Boolean> _SoundOffProperty;
    
    /// <summary>
    /// Binding for for the QueueX1 property for the SettingPopupViewModel. This will update the SettingPopupViewModel.QueueX1 value automatically.
    /// </summary>
    P<Boolean> _QueueX1Property;
    
    /// <summary>
    /// Binding for for the SoundVolume property for the SettingPopupViewModel. This will update the SettingPopupViewModel.SoundVolume value automatically.
    /// </summary>
    P<Int32> _SoundVolumeProperty;
    
    /// <summary>
    /// Binding for for the MusicVolume property for the SettingPopupViewModel. This will update the SettingPopupViewModel.MusicVolume value automatically.
    /// </summary>
    P<Int32> _MusicVolumeProperty;
    
    /// <summary>
    /// Binding for for the QueueX3 property for the SettingPopupViewModel. This will update the SettingPopupViewModel.QueueX3 value automatically.
    /// </summary>
    P<Boolean> _QueueX3Property;
    
    /// <summary>
    /// Binding for for the SkipSkillAnim property for the SettingPopupViewModel. This will update the SettingPopupViewModel.SkipSkillAnim value automatically.
    /// </summary>
    P<Boolean> _SkipSkillAnimProperty;
    
    /// <summary>
    /// Binding for for the DungeonOpen property for the SettingPopupViewModel. This will update the SettingPopupViewModel.DungeonOpen value automatically.
    /// </summary>
    P<Boolean> _DungeonOpenProperty;
    
    /// <summary>
    /// Binding for for the ArenaStamina property for the SettingPopupViewModel. This will update the SettingPopupViewModel.ArenaStamina value automatically.
    /// </summary>
    P<Boolean> _ArenaStaminaProperty;
    
    /// <summary>
    /// Binding for for the AdventureStamina property for the SettingPopupViewModel. This will update the SettingPopupViewModel.AdventureStamina value automatically.
    /// </summary>
    P<Boolean> _AdventureStaminaProperty;
    
    /// <summary>
    /// Binding for for the EndTimeGuildBattle property for the SettingPopupViewModel. This will update the SettingPopupViewModel.EndTimeGuildBattle value automatically.
    /// </summary>
    P<Boolean> _EndTimeGuildBattleProperty;
    
    /// <summary>
    /// Binding for for the MusicOff property for the SettingPopupViewModel. This will update the SettingPopupViewModel.MusicOff value automatically.
    /// </summary>
    P<Boolean> _MusicOffProperty;
    
    /// <summary>
    /// Binding for for the Version property for the SettingPopupViewModel. This will update the SettingPopupViewModel.Version value automatically.
    /// </summary>
    P<String> _VersionProperty;
    
    /// <summary>
    /// Binding for for the EndPrepareGuildBattle property for the SettingPopupViewModel. This will update the SettingPopupViewModel.EndPrepareGuildBattle value automatically.
    /// </summary>
    P<Boolean> _EndPrepareGuildBattleProperty;
    
    /// <summary>
    /// Binding for for the QueueX4 property for the SettingPopupViewModel. This will update the SettingPopupViewModel.QueueX4 value automatically.
    /// </summary>
    P<Boolean> _QueueX4Property;
    
    /// <summary>
    /// Binding for for the QueueX5 property for the SettingPopupViewModel. This will update the SettingPopupViewModel.QueueX5 value automatically.
    /// </summary>
    P<Boolean> _QueueX5Property;
    
    /// <summary>
    /// Signal to OnShow
    /// </summary>
    Signal<OnShowCommand> _OnShow;
    
    /// <summary>
    /// Signal to ShowPolicy
    /// </summary>
    Signal<ShowPolicyCommand> _ShowPolicy;
    
    /// <summary>
    /// Signal to IncreaseSoundVolume
    /// </summary>
    Signal<IncreaseSoundVolumeCommand> _IncreaseSoundVolume;
    
    /// <summary>
    /// Signal to ShowTerm
    /// </summary>
    Signal<ShowTermCommand> _ShowTerm;
    
    /// <summary>
    /// Signal to DecreaseSoundVolume
    /// </summary>
    Signal<DecreaseSoundVolumeCommand> _DecreaseSoundVolume;
    
    /// <summary>
    /// Signal to Close
    /// </summary>
    Signal<CloseCommand> _Close;
    
    /// <summary>
    /// Signal to IncreaseMusicVolume
    /// </summary>
    Signal<IncreaseMusicVolumeCommand> _IncreaseMusicVolume;
    
    /// <summary>
    /// Signal to CopyUserId
    /// </summary>
    Signal<CopyUserIdCommand> _CopyUserId;
    
    /// <summary>
    /// Signal to ShowFund
    /// </summary>
    Signal<ShowFundCommand> _ShowFund;
    
    /// <summary>
    /// Signal to DecreaseMusicVolume
    /// </summary>
    Signal<DecreaseMusicVolumeCommand> _DecreaseMusicVolume;
    
    public SettingPopupViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.UserSetting property.
    /// </summary>
    public virtual P<UserSetting> UserSettingProperty {
        get {
            return _UserSettingProperty;
        }
        set {
            _UserSettingProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.ViewNotification property.
    /// </summary>
    public virtual P<Boolean> ViewNotificationProperty {
        get {
            return _ViewNotificationProperty;
        }
        set {
            _ViewNotificationProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.UserId property.
    /// </summary>
    public virtual P<String> UserIdProperty {
        get {
            return _UserIdProperty;
        }
        set {
            _UserIdProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.QueueX2 property.
    /// </summary>
    public virtual P<Boolean> QueueX2Property {
        get {
            return _QueueX2Property;
        }
        set {
            _QueueX2Property = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.SkipCriticalAnim property.
    /// </summary>
    public virtual P<Boolean> SkipCriticalAnimProperty {
        get {
            return _SkipCriticalAnimProperty;
        }
        set {
            _SkipCriticalAnimProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.SoundOff property.
    /// </summary>
    public virtual P<Boolean> SoundOffProperty {
        get {
            return _SoundOffProperty;
        }
        set {
            _SoundOffProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.QueueX1 property.
    /// </summary>
    public virtual P<Boolean> QueueX1Property {
        get {
            return _QueueX1Property;
        }
        set {
            _QueueX1Property = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.SoundVolume property.
    /// </summary>
    public virtual P<Int32> SoundVolumeProperty {
        get {
            return _SoundVolumeProperty;
        }
        set {
            _SoundVolumeProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.MusicVolume property.
    /// </summary>
    public virtual P<Int32> MusicVolumeProperty {
        get {
            return _MusicVolumeProperty;
        }
        set {
            _MusicVolumeProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.QueueX3 property.
    /// </summary>
    public virtual P<Boolean> QueueX3Property {
        get {
            return _QueueX3Property;
        }
        set {
            _QueueX3Property = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.SkipSkillAnim property.
    /// </summary>
    public virtual P<Boolean> SkipSkillAnimProperty {
        get {
            return _SkipSkillAnimProperty;
        }
        set {
            _SkipSkillAnimProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.DungeonOpen property.
    /// </summary>
    public virtual P<Boolean> DungeonOpenProperty {
        get {
            return _DungeonOpenProperty;
        }
        set {
            _DungeonOpenProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.ArenaStamina property.
    /// </summary>
    public virtual P<Boolean> ArenaStaminaProperty {
        get {
            return _ArenaStaminaProperty;
        }
        set {
            _ArenaStaminaProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.AdventureStamina property.
    /// </summary>
    public virtual P<Boolean> AdventureStaminaProperty {
        get {
            return _AdventureStaminaProperty;
        }
        set {
            _AdventureStaminaProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.EndTimeGuildBattle property.
    /// </summary>
    public virtual P<Boolean> EndTimeGuildBattleProperty {
        get {
            return _EndTimeGuildBattleProperty;
        }
        set {
            _EndTimeGuildBattleProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.MusicOff property.
    /// </summary>
    public virtual P<Boolean> MusicOffProperty {
        get {
            return _MusicOffProperty;
        }
        set {
            _MusicOffProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.Version property.
    /// </summary>
    public virtual P<String> VersionProperty {
        get {
            return _VersionProperty;
        }
        set {
            _VersionProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.EndPrepareGuildBattle property.
    /// </summary>
    public virtual P<Boolean> EndPrepareGuildBattleProperty {
        get {
            return _EndPrepareGuildBattleProperty;
        }
        set {
            _EndPrepareGuildBattleProperty = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.QueueX4 property.
    /// </summary>
    public virtual P<Boolean> QueueX4Property {
        get {
            return _QueueX4Property;
        }
        set {
            _QueueX4Property = value;
        }
    }
    
    /// <summary>
    /// Rpresents the field bound to the SettingPopupViewModel.QueueX5 property.
    /// </summary>
    public virtual P<Boolean> QueueX5Property {
        get {
            return _QueueX5Property;
        }
        set {
            _QueueX5Property = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of UserSetting.
    /// </summary>
    public virtual UserSetting UserSetting {
        // Like every value accessor below, this reads through the virtual holder property, not the
        // field. An override of UserSettingProperty therefore changes what this returns, and it
        // throws before Bind.
        get {
            return UserSettingProperty.Value;
        }
        // Assigning a value writes into the current holder and keeps that holder. Assigning the
        // holder property instead swaps the holder, and anything bound to the old one keeps the
        // old one.
        set {
            UserSettingProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of ViewNotification.
    /// </summary>
    public virtual Boolean ViewNotification {
        get {
            return ViewNotificationProperty.Value;
        }
        set {
            ViewNotificationProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of UserId.
    /// </summary>
    public virtual String UserId {
        get {
            return UserIdProperty.Value;
        }
        set {
            UserIdProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of QueueX2.
    /// </summary>
    public virtual Boolean QueueX2 {
        get {
            return QueueX2Property.Value;
        }
        set {
            QueueX2Property.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of SkipCriticalAnim.
    /// </summary>
    public virtual Boolean SkipCriticalAnim {
        get {
            return SkipCriticalAnimProperty.Value;
        }
        set {
            SkipCriticalAnimProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of SoundOff.
    /// </summary>
    public virtual Boolean SoundOff {
        // This flag is kept apart from SoundVolume, so muting does not lose the stored level.
        get {
            return SoundOffProperty.Value;
        }
        set {
            SoundOffProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of QueueX1.
    /// </summary>
    public virtual Boolean QueueX1 {
        get {
            return QueueX1Property.Value;
        }
        set {
            QueueX1Property.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of SoundVolume.
    /// </summary>
    public virtual Int32 SoundVolume {
        // Nothing in this class limits the range, so any Int32 value, including negatives, can be
        // stored here. The Increase and Decrease signals carry no amount, so the step size is set
        // wherever those commands are handled.
        get {
            return SoundVolumeProperty.Value;
        }
        set {
            SoundVolumeProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of MusicVolume.
    /// </summary>
    public virtual Int32 MusicVolume {
        // Like SoundVolume, this is stored unclamped. MusicOff is a separate flag, so a nonzero
        // volume and a muted state can hold at the same time.
        get {
            return MusicVolumeProperty.Value;
        }
        set {
            MusicVolumeProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of QueueX3.
    /// </summary>
    public virtual Boolean QueueX3 {
        get {
            return QueueX3Property.Value;
        }
        set {
            QueueX3Property.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of SkipSkillAnim.
    /// </summary>
    public virtual Boolean SkipSkillAnim {
        get {
            return SkipSkillAnimProperty.Value;
        }
        set {
            SkipSkillAnimProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of DungeonOpen.
    /// </summary>
    public virtual Boolean DungeonOpen {
        get {
            return DungeonOpenProperty.Value;
        }
        set {
            DungeonOpenProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of ArenaStamina.
    /// </summary>
    public virtual Boolean ArenaStamina {
        get {
            return ArenaStaminaProperty.Value;
        }
        set {
            ArenaStaminaProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of AdventureStamina.
    /// </summary>
    public virtual Boolean AdventureStamina {
        get {
            return AdventureStaminaProperty.Value;
        }
        set {
            AdventureStaminaProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of EndTimeGuildBattle.
    /// </summary>
    public virtual Boolean EndTimeGuildBattle {
        get {
            return EndTimeGuildBattleProperty.Value;
        }
        set {
            EndTimeGuildBattleProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of MusicOff.
    /// </summary>
    public virtual Boolean MusicOff {
        get {
            return MusicOffProperty.Value;
        }
        set {
            MusicOffProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of Version.
    /// </summary>
    public virtual String Version {
        get {
            return VersionProperty.Value;
        }
        set {
            VersionProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of EndPrepareGuildBattle.
    /// </summary>
    public virtual Boolean EndPrepareGuildBattle {
        get {
            return EndPrepareGuildBattleProperty.Value;
        }
        set {
            EndPrepareGuildBattleProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of QueueX4.
    /// </summary>
    public virtual Boolean QueueX4 {
        get {
            return QueueX4Property.Value;
        }
        set {
            QueueX4Property.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of QueueX5.
    /// </summary>
    public virtual Boolean QueueX5 {
        get {
            return QueueX5Property.Value;
        }
        set {
            QueueX5Property.Value = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current OnShow signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<OnShowCommand> OnShow {
        get {
            return _OnShow;
        }
        set {
            _OnShow = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current ShowPolicy signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<ShowPolicyCommand> ShowPolicy {
        get {
            return _ShowPolicy;
        }
        set {
            _ShowPolicy = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current IncreaseSoundVolume signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<IncreaseSoundVolumeCommand> IncreaseSoundVolume {
        get {
            return _IncreaseSoundVolume;
        }
        set {
            _IncreaseSoundVolume = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current ShowTerm signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<ShowTermCommand> ShowTerm {
        get {
            return _ShowTerm;
        }
        set {
            _ShowTerm = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current DecreaseSoundVolume signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<DecreaseSoundVolumeCommand> DecreaseSoundVolume {
        get {
            return _DecreaseSoundVolume;
        }
        set {
            _DecreaseSoundVolume = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current Close signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<CloseCommand> Close {
        get {
            return _Close;
        }
        set {
            _Close = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current IncreaseMusicVolume signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<IncreaseMusicVolumeCommand> IncreaseMusicVolume {
        get {
            return _IncreaseMusicVolume;
        }
        set {
            _IncreaseMusicVolume = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current CopyUserId signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<CopyUserIdCommand> CopyUserId {
        get {
            return _CopyUserId;
        }
        set {
            _CopyUserId = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current ShowFund signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<ShowFundCommand> ShowFund {
        get {
            return _ShowFund;
        }
        set {
            _ShowFund = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current DecreaseMusicVolume signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<DecreaseMusicVolumeCommand> DecreaseMusicVolume {
        get {
            return _DecreaseMusicVolume;
        }
        set {
            _DecreaseMusicVolume = value;
        }
    }
    
    /// <summary>
    /// Bind creates every signal and property holder. Until it runs, all backing fields are null,
    /// so any value accessor, Execute method or Fill list built earlier meets null. base.Bind runs
    /// first so the base class is set up before these holders are made.
    /// </summary>
    public override void Bind() {
        base.Bind();
        // Initialize our commands
        this.OnShow = new uFrame.MVVM.ViewModels.Signal<OnShowCommand>(this);
        this.ShowPolicy = new uFrame.MVVM.ViewModels.Signal<ShowPolicyCommand>(this);
        this.IncreaseSoundVolume = new uFrame.MVVM.ViewModels.Signal<IncreaseSoundVolumeCommand>(this);
        this.ShowTerm = new uFrame.MVVM.ViewModels.Signal<ShowTermCommand>(this);
        this.DecreaseSoundVolume = new uFrame.MVVM.ViewModels.Signal<DecreaseSoundVolumeCommand>(this);
        this.Close = new uFrame.MVVM.ViewModels.Signal<CloseCommand>(this);
        this.IncreaseMusicVolume = new uFrame.MVVM.ViewModels.Signal<IncreaseMusicVolumeCommand>(this);
        this.CopyUserId = new uFrame.MVVM.ViewModels.Signal<CopyUserIdCommand>(this);
        this.ShowFund = new uFrame.MVVM.ViewModels.Signal<ShowFundCommand>(this);
        this.DecreaseMusicVolume = new uFrame.MVVM.ViewModels.Signal<DecreaseMusicVolumeCommand>(this);
        // Initialize our properties
        this._UserSettingProperty = new uFrame.MVVM.ViewModels.P<UserSetting>(this, "UserSetting");
        this._ViewNotificationProperty = new uFrame.MVVM.ViewModels.P<Boolean>(this, "ViewNotification");
        this._UserIdProperty = new uFrame.MVVM.ViewModels.P<String>(this, "UserId");
        this._QueueX2Property = new uFrame.MVVM.ViewModels.P<Boolean>(this, "QueueX2");
        this._SkipCriticalAnimProperty = new uFrame.MVVM.ViewModels.P<Boolean>(this, "SkipCriticalAnim");
        this._SoundOffProperty = new uFrame.MVVM.ViewModels.P<Boolean>(this, "SoundOff");
        this._QueueX1Property = new uFrame.MVVM.ViewModels.P<Boolean>(this, "QueueX1");
        this._SoundVolumeProperty = new uFrame.MVVM.ViewModels.P<Int32>(this, "SoundVolume");
        this._MusicVolumeProperty = new uFrame.MVVM.ViewModels.P<Int32>(this, "MusicVolume");
        this._QueueX3Property = new uFrame.MVVM.ViewModels.P<Boolean>(this, "QueueX3");
        this._SkipSkillAnimProperty = new uFrame.MVVM.ViewModels.P<Boolean>(this, "SkipSkillAnim");
        this._DungeonOpenProperty = new uFrame.MVVM.ViewModels.P<Boolean>(this, "DungeonOpen");
        this._ArenaStaminaProperty = new uFrame.MVVM.ViewModels.P<Boolean>(this, "ArenaStamina");
        this._AdventureStaminaProperty = new uFrame.MVVM.ViewModels.P<Boolean>(this, "AdventureStamina");
        this._EndTimeGuildBattleProperty = new uFrame.MVVM.ViewModels.P<Boolean>(this, "EndTimeGuildBattle");
        this._MusicOffProperty = new uFrame.MVVM.ViewModels.P<Boolean>(this, "MusicOff");
        this._VersionProperty = new uFrame.MVVM.ViewModels.P<String>(this, "Version");
        this._EndPrepareGuildBattleProperty = new uFrame.MVVM.ViewModels.P<Boolean>(this, "EndPrepareGuildBattle");
        this._QueueX4Property = new uFrame.MVVM.ViewModels.P<Boolean>(this, "QueueX4");
        this._QueueX5Property = new uFrame.MVVM.ViewModels.P<Boolean>(this, "QueueX5");
    }
    
    /// <summary>
    /// Each Execute method sends a fresh command object into its signal. Calling one before Bind
    /// throws a NullReferenceException, because the signal field is still null.
    /// </summary>
    public virtual void ExecuteOnShow() {
        this.OnShow.OnNext(new OnShowCommand());
    }
    
    public virtual void ExecuteShowPolicy() {
        this.ShowPolicy.OnNext(new ShowPolicyCommand());
    }
    
    public virtual void ExecuteIncreaseSoundVolume() {
        this.IncreaseSoundVolume.OnNext(new IncreaseSoundVolumeCommand());
    }
    
    public virtual void ExecuteShowTerm() {
        this.ShowTerm.OnNext(new ShowTermCommand());
    }
    
    public virtual void ExecuteDecreaseSoundVolume() {
        this.DecreaseSoundVolume.OnNext(new DecreaseSoundVolumeCommand());
    }
    
    public virtual void ExecuteClose() {
        this.Close.OnNext(new CloseCommand());
    }
    
    public virtual void ExecuteIncreaseMusicVolume() {
        this.IncreaseMusicVolume.OnNext(new IncreaseMusicVolumeCommand());
    }
    
    public virtual void ExecuteCopyUserId() {
        this.CopyUserId.OnNext(new CopyUserIdCommand());
    }
    
    public virtual void ExecuteShowFund() {
        this.ShowFund.OnNext(new ShowFundCommand());
    }
    
    public virtual void ExecuteDecreaseMusicVolume() {
        this.DecreaseMusicVolume.OnNext(new DecreaseMusicVolumeCommand());
    }
    
    /// <summary>
    /// The base list is filled first, then one entry is added per signal, in the same order as in
    /// Bind. Each entry holds whatever the field holds when this runs, so it must run after Bind or
    /// the entries carry null.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // Add commands
        list.Add(new ViewModelCommandInfo(@"OnShow", this.OnShow) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo(@"ShowPolicy", this.ShowPolicy) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo(@"IncreaseSoundVolume", this.IncreaseSoundVolume) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo(@"ShowTerm", this.ShowTerm) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo(@"DecreaseSoundVolume", this.DecreaseSoundVolume) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo(@"Close", this.Close) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo(@"IncreaseMusicVolume", this.IncreaseMusicVolume) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo(@"CopyUserId", this.CopyUserId) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo(@"ShowFund", this.ShowFund) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo(@"DecreaseMusicVolume", this.DecreaseMusicVolume) { ParameterType = typeof(void) });
    }
    
    /// <summary>
    /// Every property here is registered with all four flags false. Only the Items collection in
    /// the reward model sets a flag differently. Changing a flag changes how the base class treats
    /// that entry.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UserSettingProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ViewNotificationProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UserIdProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QueueX2Property, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SkipCriticalAnimProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SoundOffProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QueueX1Property, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SoundVolumeProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MusicVolumeProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QueueX3Property, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SkipSkillAnimProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._DungeonOpenProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ArenaStaminaProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AdventureStaminaProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._EndTimeGuildBattleProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MusicOffProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._VersionProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._EndPrepareGuildBattleProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QueueX4Property, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QueueX5Property, false, false, false, false));
    }
}

/// <summary>
/// This class hold the view models for the SettingPopupViewModel.
/// </summary>
public class SettingPopupViewModel : SettingPopupViewModelBase {
    
    /// <summary>
    /// Nothing is added beyond the base class; the constructor only passes the id through.
    /// </summary>
    public SettingPopupViewModel(string id) : 
            base(id) {
    }
}

/// <summary>
/// This view model holds one name, an untyped item list, and one command. Its fields are null until
/// Bind runs.
/// </summary>
public class ShowItemRewardViewModelBase : ViewModel {
    
    /// <summary>
    /// Current view model for the ShowItemReward, backing field for fast local property changes
    /// </summary>
    P<String> _RewardNameProperty;
    
    /// <summary>
    /// Current view model for the Items, backing field for fast local model changes
    /// </summary>
    ModelCollection<object> _Items;
    
    /// <summary>
    /// Signal to LoadRewardData
    /// </summary>
    Signal<LoadRewardDataCommand> _LoadRewardData;
    
    public ShowItemRewardViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Rpresents the field bound to the ShowItemRewardViewModel.RewardName property.
    /// </summary>
    public virtual P<String> RewardNameProperty {
        get {
            return _RewardNameProperty;
        }
        set {
            _RewardNameProperty = value;
        }
    }
    
    /// <summary>
    /// This property represents the current value of RewardName.
    /// </summary>
    public virtual String RewardName {
        get {
            return RewardNameProperty.Value;
        }
        set {
            RewardNameProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This property represents the view model collection for Items.
    /// </summary>
    public virtual ModelCollection<object> Items {
        get {
            return _Items;
        }
        set {
            _Items = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the current LoadRewardData signal. This signal can both be bound to or invoked.
    /// </summary>
    public virtual Signal<LoadRewardDataCommand> LoadRewardData {
        get {
            return _LoadRewardData;
        }
        set {
            _LoadRewardData = value;
        }
    }
    
    /// <summary>
    /// base.Bind runs first. After that the signal, the name holder and the Items collection are
    /// created, and until then Items and RewardName accessors meet null.
    /// </summary>
    public override void Bind() {
        base.Bind();
        // Initialize our commands
        this.LoadRewardData = new uFrame.MVVM.ViewModels.Signal<LoadRewardDataCommand>(this);
        // Initialize our properties
        this._RewardNameProperty = new uFrame.MVVM.ViewModels.P<String>(this, "RewardName");
        // The collection is typed as object, so it accepts items of any type; anything reading it
        // must check each item's type itself.
        this._Items = new uFrame.MVVM.ViewModels.ModelCollection<object>(this, "Items");
    }
    
    /// <summary>
    /// This sends a new LoadRewardDataCommand with no data. It throws if called before Bind.
    /// </summary>
    public virtual void ExecuteLoadRewardData() {
        this.LoadRewardData.OnNext(new LoadRewardDataCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // Add commands
        list.Add(new ViewModelCommandInfo(@"LoadRewardData", this.LoadRewardData) { ParameterType = typeof(void) });
    }
    
    /// <summary>
    /// Items is the only entry registered with its second flag set to true; RewardName uses all
    /// false like the setting properties. The two entries must not be swapped.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RewardNameProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._Items, false, true, false, false));
    }
}
/// <summary>
/// This class hold the view models for the ShowItemRewardViewModel.
/// </summary>
public class ShowItemRewardViewModel : ShowItemRewardViewModelBase {
    
    /// <summary>
    /// This is null until assigned elsewhere; nothing in this class creates or disposes it.
    /// </summary>
    public System.IDisposable ReloadDisposable;
    
    /// <summary>
    /// This is a plain field, not a bound property, so changing it sends no change notice to views.
    /// </summary>
    public RewardType RewardType;
    
    /// <summary>
    /// The list starts empty, never null, when the object is made. It is a plain field apart from
    /// Items, so changes to it are not seen by bindings.
    /// </summary>
    public System.Collections.Generic.List<RecieveReward> Rewards = new System.Collections.Generic.List<RecieveReward>();
    
    /// <summary>
    /// The extra fields above are set by field initializers before this runs. They do not depend on
    /// Bind.
    /// </summary>
    public ShowItemRewardViewModel(string id) : 
            base(id) {
    }
}
