/*
 * Connects a FriendRowViewModel to a Unity view that shows one friend-list row.
 * InitializeViewModel copies nine serialized fields into the view model. It resolves _SocialScreen
 * to a SocialScreenViewModel through ViewService and copies the rest directly. Bind then
 * subscribes seven property callbacks, each skipped when its _Bind toggle is false, and each
 * forwarding its own OnlyWhenChanged flag. The seven Execute methods publish new command objects,
 * with the row's view model as Sender, into matching command streams. All of the callbacks are
 * empty, so subclasses supply the real display logic.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.IOC;
using System;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using UnityEngine.Serialization;
using uFrame.MVVM.Bindings;


using uFrame.MVVM;

public class FriendRowViewBase : ViewBase
{
    /// <summary>
    /// Each OnlyWhenChanged flag in this group is forwarded as the third BindProperty argument for
    /// its property. FormerlySerializedAs keeps values stored under the older lowercase names.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("Nickname")]
    [FormerlySerializedAs("_NicknameonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _NicknameOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("Type")]
    [FormerlySerializedAs("_TypeonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _TypeOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("RemainHonorTime")]
    [FormerlySerializedAs("_RemainHonorTimeonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _RemainHonorTimeOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("LastLogin")]
    [FormerlySerializedAs("_LastLoginonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _LastLoginOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("HideRow")]
    [FormerlySerializedAs("_HideRowonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _HideRowOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("AvatarId")]
    [FormerlySerializedAs("_AvatarIdonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _AvatarIdOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("Level")]
    [FormerlySerializedAs("_LevelonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _LevelOnlyWhenChanged;
    /// <summary>
    /// A view reference rather than a view model. InitializeViewModel replaces it with that view's
    /// SocialScreenViewModel, or with null.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public ViewBase _SocialScreen;


    /// <summary>
    /// Copied into the view model but never bound. No toggle or change callback exists for UserId.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.Int64 _UserId;

    /// <summary>
    /// RemainHonorTime and LastLogin are 64-bit integers passed through unchanged. Their units are
    /// not fixed by this code.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.Int64 _RemainHonorTime;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.Int64 _LastLogin;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public Boolean _HideRow;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.Int64 _AvatarId;

    /// <summary>
    /// FriendRowType value copied as is into the view model's Type.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public FriendRowType _Type;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.String _Nickname;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.Int32 _Level;

    /// <summary>
    /// Bind reads these toggles. Each defaults to true, and false drops only that one property's
    /// subscription.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("Nickname")]
    [UnityEngine.HideInInspector]
    public bool _BindNickname = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Type")]
    [UnityEngine.HideInInspector]
    public bool _BindType = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("RemainHonorTime")]
    [UnityEngine.HideInInspector]
    public bool _BindRemainHonorTime = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("LastLogin")]
    [UnityEngine.HideInInspector]
    public bool _BindLastLogin = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("HideRow")]
    [UnityEngine.HideInInspector]
    public bool _BindHideRow = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("AvatarId")]
    [UnityEngine.HideInInspector]
    public bool _BindAvatarId = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Level")]
    [UnityEngine.HideInInspector]
    public bool _BindLevel = true;
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    public override System.Type ViewModelType {
        get {
            return typeof(FriendRowViewModel);
        }
    }
    public FriendRowViewModel FriendRow {
        get {
            // Throws InvalidCastException when the view model is of another type.
            return ((FriendRowViewModel)(this.ViewModelObject));
        }
    }
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // The cast relies on the model matching ViewModelType.
        var typedModel = ((FriendRowViewModel)(model));
        // A null _SocialScreen gives null. So does a fetched view model that is not a
        // SocialScreenViewModel, because the as cast yields null.
        typedModel.SocialScreen = this._SocialScreen != null ? ViewService.FetchViewModel(this._SocialScreen) as SocialScreenViewModel : null;

        // The remaining fields overwrite whatever the view model held before, so the inspector
        // values win at initialization.
        typedModel.UserId = this._UserId;

        typedModel.RemainHonorTime = this._RemainHonorTime;

        typedModel.LastLogin = this._LastLogin;

        typedModel.HideRow = this._HideRow;

        typedModel.AvatarId = this._AvatarId;

        typedModel.Type = this._Type;

        typedModel.Nickname = this._Nickname;

        typedModel.Level = this._Level;
    }
    public override void Bind() {
        // Base bindings come first. The seven properties then follow in a fixed order, each
        // guarded by its own toggle.
        base.Bind();
        if (_BindNickname)
        {
            this.BindProperty(FriendRow.NicknameProperty, NicknameChanged, this._NicknameOnlyWhenChanged);
        }

        if (_BindType)
        {
            this.BindProperty(FriendRow.TypeProperty, TypeChanged, this._TypeOnlyWhenChanged);
        }

        if (_BindRemainHonorTime)
        {
            this.BindProperty(FriendRow.RemainHonorTimeProperty, RemainHonorTimeChanged, this._RemainHonorTimeOnlyWhenChanged);
        }

        if (_BindLastLogin)
        {
            this.BindProperty(FriendRow.LastLoginProperty, LastLoginChanged, this._LastLoginOnlyWhenChanged);
        }

        if (_BindHideRow)
        {
            // HideRowChanged receives the bool, and the view decides how to react to it.
            this.BindProperty(FriendRow.HideRowProperty, HideRowChanged, this._HideRowOnlyWhenChanged);
        }

        if (_BindAvatarId)
        {
            this.BindProperty(FriendRow.AvatarIdProperty, AvatarIdChanged, this._AvatarIdOnlyWhenChanged);
        }

        if (_BindLevel)
        {
            this.BindProperty(FriendRow.LevelProperty, LevelChanged, this._LevelOnlyWhenChanged);
        }
    }
    /// <summary>
    /// Empty change hooks, one per bound property, called by the bindings with the new value.
    /// </summary>
    public virtual void NicknameChanged(string arg1) {
    }
    public virtual void TypeChanged(FriendRowType arg1) {
    }
    public virtual void RemainHonorTimeChanged(long arg1) {
    }
    public virtual void LastLoginChanged(long arg1) {
    }
    public virtual void HideRowChanged(bool arg1) {
    }
    public virtual void AvatarIdChanged(long arg1) {
    }
    public virtual void LevelChanged(int arg1) {
    }
    /// <summary>
    /// Each Execute method creates a new command carrying the row's view model as Sender and
    /// publishes it with OnNext. Handling happens wherever those streams are subscribed.
    /// </summary>
    public virtual void ExecuteDeny() {
        FriendRow.Deny.OnNext(new DenyCommand{Sender = FriendRow});
    }
    public virtual void ExecuteAttack() {
        FriendRow.Attack.OnNext(new AttackCommand{Sender = FriendRow});
    }
    public virtual void ExecuteHome() {
        FriendRow.Home.OnNext(new HomeCommand{Sender = FriendRow});
    }
    public virtual void ExecuteDeleteSending() {
        // DeleteSending and Delete are separate commands sent on separate streams.
        FriendRow.DeleteSending.OnNext(new DeleteSendingCommand{Sender = FriendRow});
    }
    public virtual void ExecuteDelete() {
        FriendRow.Delete.OnNext(new DeleteCommand{Sender = FriendRow});
    }
    public virtual void ExecuteAccept() {
        FriendRow.Accept.OnNext(new AcceptCommand{Sender = FriendRow});
    }
    public virtual void ExecuteSendHonor() {
        // Sends a new SendHonorCommand on every call, with no local check or throttling.
        FriendRow.SendHonor.OnNext(new SendHonorCommand{Sender = FriendRow});
    }
}
