/*
 * Connects Unity UI views to uFrame MVVM view models for the arena reward popups and for the user
 * info items. Each base class casts its ViewModelObject to one typed view model. In
 * InitializeViewModel it copies values set in the inspector into that model. Bind subscribes
 * virtual hooks to the model's properties and collections, skipping any whose _Bind flag is off.
 * The Execute methods push a new command object into one of the model's command streams, with
 * Sender set to the model. Subclasses override the empty hooks to update widgets.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.Kernel;

/// <summary>
/// Base view for the claim-reward popup. It binds no properties and only offers a way to send the
/// shared close command.
/// </summary>
public class PopupArenaClaimRewardViewBase : ViewBase
{
    
    public PopupArenaClaimRewardViewBase()
    : 
            base() {
    }
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Reports the view model type this view expects. The typed accessor below casts to this same
    /// type.
    /// </summary>
    public override System.Type ViewModelType {
        get {
            return typeof(PopupArenaClaimRewardViewModel);
        }
    }
    
    /// <summary>
    /// The cast is a direct cast. A ViewModelObject of another type throws InvalidCastException,
    /// and a null one returns null.
    /// </summary>
    public PopupArenaClaimRewardViewModel PopupArenaClaimReward {
        get {
            return ((PopupArenaClaimRewardViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
    
        /// <summary>
        /// Builds a ClosePopupCommonCommand whose Sender is the bound view model and pushes it
        /// through OnNext, so every subscriber to ClosePopupCommon receives it. It reads the model
        /// twice, so a view model must already be bound or the call fails with a null reference.
        /// </summary>
        public virtual void ExecuteClosePopupCommon() {
            this.PopupArenaClaimReward.ClosePopupCommon.OnNext(new ClosePopupCommonCommand() {
                        Sender = this.PopupArenaClaimReward});
        }
}

/// <summary>
/// Base view for the arena rewards popup. It binds a single Type property and the Rewards
/// collection, and offers close and init commands.
/// </summary>
public class PopupArenaRewardsViewBase : ViewBase
{
    
    /// <summary>
    /// Inspector value for the model's Type. InitializeViewModel writes it into the model before
    /// any binding happens.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public ArenaRewardsType _Type;
    
    /// <summary>
    /// When false, Bind does not subscribe TypeChanged, so Type changes never reach the view.
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("Type")]
    public bool _BindType = true;
    
    /// <summary>
    /// Passed as the last argument of BindProperty for Type. FormerlySerializedAs keeps values that
    /// were saved under the older lower-case field name.
    /// </summary>
    [SerializeField()]
    [UFGroup("Type")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_TypeonlyWhenChanged")]
    protected bool _TypeOnlyWhenChanged;
    
    /// <summary>
    /// Parent transform handed to the collection binding for reward item views.
    /// </summary>
    [SerializeField()]
    [UFGroup("Rewards")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_Rewardsparent")]
    protected Transform _RewardsParent;
    
    /// <summary>
    /// Passed through to BindToViewCollection as its final flag for the Rewards collection.
    /// </summary>
    [SerializeField()]
    [UFGroup("Rewards")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_RewardsviewFirst")]
    protected bool _RewardsViewFirst;
    
    [HideInInspector()]
    [UFToggleGroup("Rewards")]
    public bool _BindRewards = true;
    
    public PopupArenaRewardsViewBase()
    : 
            base() {
    }
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(PopupArenaRewardsViewModel);
        }
    }
    
    public PopupArenaRewardsViewModel PopupArenaRewards {
        get {
            return ((PopupArenaRewardsViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // Direct cast, so a model of the wrong type throws here, before Type is assigned.
        PopupArenaRewardsViewModel toInitialize = ((PopupArenaRewardsViewModel)(model));
        toInitialize.Type = this._Type;
    }
    
    /// <summary>
    /// base.Bind runs first, then each binding is added only if its toggle is set.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindType) {
            ViewBindings.BindProperty(this, this.PopupArenaRewards.TypeProperty, this.TypeChanged, this._TypeOnlyWhenChanged);
        }
        if (this._BindRewards) {
            // For each reward view model in Rewards, RewardsCreateView produces a view, and
            // RewardsAdded or RewardsRemoved is called as entries come and go. _RewardsParent and
            // _RewardsViewFirst are forwarded unchanged.
            ViewBindings.BindToViewCollection(this, this.PopupArenaRewards.Rewards, this.RewardsCreateView, this.RewardsAdded, this.RewardsRemoved, this._RewardsParent, this._RewardsViewFirst);
        }
    }
    
    public virtual void TypeChanged(ArenaRewardsType arg1) {
    }
    
    /// <summary>
    /// Default creation delegates to InstantiateView with the item's view model. Override it to
    /// pick another view for an item.
    /// </summary>
    public virtual ViewBase RewardsCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void RewardsAdded(ViewBase view) {
    }
    
    public virtual void RewardsRemoved(ViewBase view) {
    }
    
        public virtual void ExecuteClosePopupCommon() {
            this.PopupArenaRewards.ClosePopupCommon.OnNext(new ClosePopupCommonCommand() {
                        Sender = this.PopupArenaRewards});
        }
    
        /// <summary>
        /// Same pattern as the close command, but on the InitPopupCommon stream.
        /// </summary>
        public virtual void ExecuteInitPopupCommon() {
            this.PopupArenaRewards.InitPopupCommon.OnNext(new InitPopupCommonCommand() {
                        Sender = this.PopupArenaRewards});
        }
}

/// <summary>
/// Extends UserInfoCommonItemView with the same command helpers as the item base: home visit with
/// and without an argument, and user info model init.
/// </summary>
public class UserInfoCommonItemDetailViewBase : UserInfoCommonItemView
{
    
    public UserInfoCommonItemDetailViewBase()
    : 
            base() {
    }
    
    /// <summary>
    /// Same direct cast as the other accessors, so the bound model must be a
    /// UserInfoCommonItemViewModel.
    /// </summary>
    public UserInfoCommonItemViewModel UserInfoCommonItem {
        get {
            return ((UserInfoCommonItemViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
    
        public virtual void ExecuteOnHomeVisit() {
            this.UserInfoCommonItem.OnHomeVisit.OnNext(new OnHomeVisitCommand() {
                        Sender = this.UserInfoCommonItem});
        }

        public virtual void ExecuteOnInitUserInfoModel() {
            this.UserInfoCommonItem.OnInitUserInfoModel.OnNext(new OnInitUserInfoModelCommand() {
                        Sender = this.UserInfoCommonItem});
        }

        /// <summary>
        /// Unlike the parameterless overload, this one fills the command's Argument with the given
        /// UserPlayerArena.
        /// </summary>
        public virtual void ExecuteOnHomeVisit(UserPlayerArena arg) {
            this.UserInfoCommonItem.OnHomeVisit.OnNext(new OnHomeVisitCommand() {
                        Sender = this.UserInfoCommonItem,
                        Argument = arg});
        }
}


/// <summary>
/// Base view for a user info item. It holds twelve view model values as inspector fields and seeds
/// them all into the model. Eleven of them can be bound to change hooks, and a button can be bound
/// to the OnHomeVisit command.
/// </summary>
public class UserInfoCommonItemViewBase : ViewBase
{
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public string _GuildName;
    
    [HideInInspector()]
    [UFToggleGroup("GuildName")]
    public bool _BindGuildName = true;
    
    [SerializeField()]
    [UFGroup("GuildName")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_GuildNameonlyWhenChanged")]
    protected bool _GuildNameOnlyWhenChanged;
    
    /// <summary>
    /// Each property follows the same trio: a serialized value, a _Bind toggle, and an
    /// OnlyWhenChanged flag forwarded to BindProperty.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public int _ArenaWinStreak;
    
    [HideInInspector()]
    [UFToggleGroup("ArenaWinStreak")]
    public bool _BindArenaWinStreak = true;
    
    [SerializeField()]
    [UFGroup("ArenaWinStreak")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_ArenaWinStreakonlyWhenChanged")]
    protected bool _ArenaWinStreakOnlyWhenChanged;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public string _NickName;
    
    [HideInInspector()]
    [UFToggleGroup("NickName")]
    public bool _BindNickName = true;
    
    [SerializeField()]
    [UFGroup("NickName")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_NickNameonlyWhenChanged")]
    protected bool _NickNameOnlyWhenChanged;
    
    /// <summary>
    /// Button wired to the OnHomeVisit command in Bind when _BindOnHomeVisit is true.
    /// </summary>
    [SerializeField()]
    [UFGroup("OnHomeVisit")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_OnHomeVisitbutton")]
    protected Button _OnHomeVisitButton;
    
    [HideInInspector()]
    [UFToggleGroup("OnHomeVisit")]
    public bool _BindOnHomeVisit = true;
    
    /// <summary>
    /// Avatar is a long. ArenaBattleHeaderView passes it to AssetLoaderManager.LoadSprite as an
    /// asset id.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public long _Avatar;
    
    [HideInInspector()]
    [UFToggleGroup("Avatar")]
    public bool _BindAvatar = true;
    
    [SerializeField()]
    [UFGroup("Avatar")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_AvataronlyWhenChanged")]
    protected bool _AvatarOnlyWhenChanged;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public int _ArenaPoint;
    
    [HideInInspector()]
    [UFToggleGroup("ArenaPoint")]
    public bool _BindArenaPoint = true;
    
    [SerializeField()]
    [UFGroup("ArenaPoint")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_ArenaPointonlyWhenChanged")]
    protected bool _ArenaPointOnlyWhenChanged;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public int _ArenaRank;
    
    [HideInInspector()]
    [UFToggleGroup("ArenaRank")]
    public bool _BindArenaRank = true;
    
    [SerializeField()]
    [UFGroup("ArenaRank")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_ArenaRankonlyWhenChanged")]
    protected bool _ArenaRankOnlyWhenChanged;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public int _ArenaWin;
    
    [HideInInspector()]
    [UFToggleGroup("ArenaWin")]
    public bool _BindArenaWin = true;
    
    [SerializeField()]
    [UFGroup("ArenaWin")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_ArenaWinonlyWhenChanged")]
    protected bool _ArenaWinOnlyWhenChanged;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public int _ArenaLose;
    
    [HideInInspector()]
    [UFToggleGroup("ArenaLose")]
    public bool _BindArenaLose = true;
    
    [SerializeField()]
    [UFGroup("ArenaLose")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_ArenaLoseonlyWhenChanged")]
    protected bool _ArenaLoseOnlyWhenChanged;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public int _Index;
    
    [HideInInspector()]
    [UFToggleGroup("Index")]
    public bool _BindIndex = true;
    
    [SerializeField()]
    [UFGroup("Index")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_IndexonlyWhenChanged")]
    protected bool _IndexOnlyWhenChanged;
    
    /// <summary>
    /// Copied into the model in InitializeViewModel, but it has no bind toggle and no change hook,
    /// so Bind never subscribes to it.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public UserPlayerArena _UserInfoCommon;
    
    /// <summary>
    /// ArenaBattleHeaderView checks this for null before loading its Icon sprite, so a null medal
    /// leaves the grade icon unchanged.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public MasterArenaSubGrade _ArenaMedal;
    
    [HideInInspector()]
    [UFToggleGroup("ArenaMedal")]
    public bool _BindArenaMedal = true;
    
    [SerializeField()]
    [UFGroup("ArenaMedal")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_ArenaMedalonlyWhenChanged")]
    protected bool _ArenaMedalOnlyWhenChanged;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public int _WinRate;
    
    [HideInInspector()]
    [UFToggleGroup("WinRate")]
    public bool _BindWinRate = true;
    
    [SerializeField()]
    [UFGroup("WinRate")]
    [HideInInspector()]
    [FormerlySerializedAsAttribute("_WinRateonlyWhenChanged")]
    protected bool _WinRateOnlyWhenChanged;
    
    public UserInfoCommonItemViewBase()
    : 
            base() {
    }
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(UserInfoCommonItemViewModel);
        }
    }
    
    public UserInfoCommonItemViewModel UserInfoCommonItem {
        get {
            return ((UserInfoCommonItemViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Whatever the model held before, every value copied here is replaced by the inspector value.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        UserInfoCommonItemViewModel toInitialize = ((UserInfoCommonItemViewModel)(model));
        toInitialize.GuildName = this._GuildName;
        toInitialize.ArenaWinStreak = this._ArenaWinStreak;
        toInitialize.NickName = this._NickName;
        toInitialize.Avatar = this._Avatar;
        toInitialize.ArenaPoint = this._ArenaPoint;
        toInitialize.ArenaRank = this._ArenaRank;
        toInitialize.ArenaWin = this._ArenaWin;
        toInitialize.ArenaLose = this._ArenaLose;
        toInitialize.Index = this._Index;
        toInitialize.UserInfoCommon = this._UserInfoCommon;
        toInitialize.ArenaMedal = this._ArenaMedal;
        // All twelve assignments happen before Bind, so the first hook calls see these seeded
        // values.
        toInitialize.WinRate = this._WinRate;
    }
    
    /// <summary>
    /// Bindings are added in a fixed order that differs from the field order: NickName first,
    /// WinRate last. Each one depends only on its own toggle.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindNickName) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.NickNameProperty, this.NickNameChanged, this._NickNameOnlyWhenChanged);
        }
        if (this._BindGuildName) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.GuildNameProperty, this.GuildNameChanged, this._GuildNameOnlyWhenChanged);
        }
        if (this._BindArenaWinStreak) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.ArenaWinStreakProperty, this.ArenaWinStreakChanged, this._ArenaWinStreakOnlyWhenChanged);
        }
        if (this._BindOnHomeVisit) {
            // Clicking the button executes OnHomeVisit through the UGUI extension, with no
            // argument of its own.
            UGUIExtensions.BindButtonToCommand(this, this._OnHomeVisitButton, this.UserInfoCommonItem.OnHomeVisit);
        }
        if (this._BindAvatar) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.AvatarProperty, this.AvatarChanged, this._AvatarOnlyWhenChanged);
        }
        if (this._BindArenaPoint) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.ArenaPointProperty, this.ArenaPointChanged, this._ArenaPointOnlyWhenChanged);
        }
        if (this._BindArenaRank) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.ArenaRankProperty, this.ArenaRankChanged, this._ArenaRankOnlyWhenChanged);
        }
        if (this._BindArenaLose) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.ArenaLoseProperty, this.ArenaLoseChanged, this._ArenaLoseOnlyWhenChanged);
        }
        if (this._BindArenaWin) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.ArenaWinProperty, this.ArenaWinChanged, this._ArenaWinOnlyWhenChanged);
        }
        if (this._BindIndex) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.IndexProperty, this.IndexChanged, this._IndexOnlyWhenChanged);
        }
        if (this._BindArenaMedal) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.ArenaMedalProperty, this.ArenaMedalChanged, this._ArenaMedalOnlyWhenChanged);
        }
        if (this._BindWinRate) {
            ViewBindings.BindProperty(this, this.UserInfoCommonItem.WinRateProperty, this.WinRateChanged, this._WinRateOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// The change hooks are empty here, so an unoverridden hook ignores updates even while it is
    /// bound.
    /// </summary>
    public virtual void NickNameChanged(string arg1) {
    }
    
    public virtual void GuildNameChanged(string arg1) {
    }
    
    public virtual void ArenaWinStreakChanged(int arg1) {
    }
    
    public virtual void AvatarChanged(long arg1) {
    }
    
    public virtual void ArenaPointChanged(int arg1) {
    }
    
    public virtual void ArenaRankChanged(int arg1) {
    }
    
    public virtual void ArenaLoseChanged(int arg1) {
    }
    
    public virtual void ArenaWinChanged(int arg1) {
    }
    
    public virtual void IndexChanged(int arg1) {
    }

    /// <summary>
    /// Receives the medal object itself, which may be null. The header view shows how a null medal
    /// is skipped.
    /// </summary>
    public virtual void ArenaMedalChanged(MasterArenaSubGrade arg1) {
    }
    
    public virtual void WinRateChanged(int arg1) {
    }

    /// <summary>
    /// Leaves the command's Argument at its default value. Use the overload below to pass a
    /// UserPlayerArena.
    /// </summary>
    public virtual void ExecuteOnHomeVisit() {
            this.UserInfoCommonItem.OnHomeVisit.OnNext(new OnHomeVisitCommand() {
                        Sender = this.UserInfoCommonItem});
        }

        /// <summary>
        /// Pushes an OnInitUserInfoModelCommand from the view. ArenaBattleHeaderView calls the
        /// method of the same name on the view model directly, before it reads NickName, ArenaPoint
        /// and ArenaMedal.
        /// </summary>
        public virtual void ExecuteOnInitUserInfoModel() {
            this.UserInfoCommonItem.OnInitUserInfoModel.OnNext(new OnInitUserInfoModelCommand() {
                        Sender = this.UserInfoCommonItem});
        }

        /// <summary>
        /// Same as the parameterless call, but Argument carries the given UserPlayerArena to
        /// OnHomeVisit subscribers.
        /// </summary>
        public virtual void ExecuteOnHomeVisit(UserPlayerArena arg) {
            this.UserInfoCommonItem.OnHomeVisit.OnNext(new OnHomeVisitCommand() {
                        Sender = this.UserInfoCommonItem,
                        Argument = arg});
        }
}
