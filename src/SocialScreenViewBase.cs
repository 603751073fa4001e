using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.Attributes;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using UniRx;
using Assets;


/// <summary>
/// View base for the social screen: each bound view-model member has an Inspector toggle that
/// decides whether Bind subscribes to it, and each property binding also has an only-when-changed
/// flag that is passed straight to BindProperty.
/// </summary>
public class SocialScreenViewBase : ViewBase
{
    /// <summary>
    /// This field is the serialized view for the binding FriendCount
    /// </summary>
    [UFToggleGroup("FriendCount")]
    [HideInInspector]
    public bool _BindFriendCount = true;
    /// <summary>
    /// FormerlySerializedAs keeps values saved under the old lowercase "onlyWhenChanged" field
    /// name, so renaming this field again without keeping that attribute would reset the flag in
    /// existing scenes and prefabs.
    /// </summary>
    [FormerlySerializedAs("_FriendCountonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("FriendCount")]
    protected bool _FriendCountOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _FriendCount;
    /// <summary>
    /// This field is the serialized view for the binding SortFriendList_Default
    /// </summary>
    [UFToggleGroup("SortFriendListDefault")]
    [HideInInspector]
    public bool _BindSortFriendListDefault = true;
    /// <summary>
    /// This field is the serialized view for the binding OutBoxNew
    /// </summary>
    [UFToggleGroup("OutBoxNew")]
    [HideInInspector]
    public bool _BindOutBoxNew = true;
    /// <summary>
    /// The old serialized name is kept here as well; dropping it would lose the flag stored in
    /// existing scenes.
    /// </summary>
    [FormerlySerializedAs("_OutBoxNewonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("OutBoxNew")]
    protected bool _OutBoxNewOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _OutBoxNew;
    /// <summary>
    /// The old serialized name is kept here too, so the stored Inspector value is not lost on load.
    /// </summary>
    [FormerlySerializedAs("_EmptyReceivingListonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("EmptyReceivingList")]
    protected bool _EmptyReceivingListOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public bool _EmptyReceivingList;
    /// <summary>
    /// This field is the serialized view for the binding EmptyReceivingList
    /// </summary>
    [UFToggleGroup("EmptyReceivingList")]
    [HideInInspector]
    public bool _BindEmptyReceivingList = true;
    /// <summary>
    /// This field is the serialized view for the binding InCount
    /// </summary>
    [UFToggleGroup("InCount")]
    [HideInInspector]
    public bool _BindInCount = true;
    /// <summary>
    /// The same old-name mapping applies to this flag.
    /// </summary>
    [FormerlySerializedAs("_InCountonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("InCount")]
    protected bool _InCountOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _InCount;
    /// <summary>
    /// This field is the serialized view for the binding SortFriendList_ByLogin
    /// </summary>
    [UFToggleGroup("SortFriendListByLogin")]
    [HideInInspector]
    public bool _BindSortFriendListByLogin = true;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public FriendSortType _FriendSortType;
    /// <summary>
    /// The same old-name mapping applies to this flag.
    /// </summary>
    [FormerlySerializedAs("_FriendSortTypeonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("FriendSortType")]
    protected bool _FriendSortTypeOnlyWhenChanged;
    /// <summary>
    /// This field is the serialized view for the binding FriendSortType
    /// </summary>
    [UFToggleGroup("FriendSortType")]
    [HideInInspector]
    public bool _BindFriendSortType = true;
    /// <summary>
    /// The same old-name mapping applies to this flag.
    /// </summary>
    [FormerlySerializedAs("_InBoxNewonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("InBoxNew")]
    protected bool _InBoxNewOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _InBoxNew;
    /// <summary>
    /// This field is the serialized view for the binding InBoxNew
    /// </summary>
    [UFToggleGroup("InBoxNew")]
    [HideInInspector]
    public bool _BindInBoxNew = true;
    /// <summary>
    /// The same old-name mapping applies to this flag.
    /// </summary>
    [FormerlySerializedAs("_CanSendHonorAllonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("CanSendHonorAll")]
    protected bool _CanSendHonorAllOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public bool _CanSendHonorAll;
    /// <summary>
    /// This field is the serialized view for the binding CanSendHonorAll
    /// </summary>
    [UFToggleGroup("CanSendHonorAll")]
    [HideInInspector]
    public bool _BindCanSendHonorAll = true;
    /// <summary>
    /// The same old-name mapping applies to this flag.
    /// </summary>
    [FormerlySerializedAs("_EmptySendingListonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("EmptySendingList")]
    protected bool _EmptySendingListOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public bool _EmptySendingList;
    /// <summary>
    /// This field is the serialized view for the binding EmptySendingList
    /// </summary>
    [UFToggleGroup("EmptySendingList")]
    [HideInInspector]
    public bool _BindEmptySendingList = true;
    /// <summary>
    /// The same old-name mapping applies to this flag.
    /// </summary>
    [FormerlySerializedAs("_FriendSortDirectiononlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("FriendSortDirection")]
    protected bool _FriendSortDirectionOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public SortDirection _FriendSortDirection;
    /// <summary>
    /// This field is the serialized view for the binding FriendSortDirection
    /// </summary>
    [UFToggleGroup("FriendSortDirection")]
    [HideInInspector]
    public bool _BindFriendSortDirection = true;
    /// <summary>
    /// This field is the serialized view for the binding SortFriendList_ByName
    /// </summary>
    [UFToggleGroup("SortFriendListByName")]
    [HideInInspector]
    public bool _BindSortFriendListByName = true;
    /// <summary>
    /// This field is the serialized view for the binding SendingList
    /// </summary>
    [UFToggleGroup("SendingList")]
    [HideInInspector]
    public bool _BindSendingList = true;
    /// <summary>
    /// The same old-name mapping applies to this flag.
    /// </summary>
    [FormerlySerializedAs("_ShowSortTypeonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("ShowSortType")]
    protected bool _ShowSortTypeOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public bool _ShowSortType;
    /// <summary>
    /// This field is the serialized view for the binding ShowSortType
    /// </summary>
    [UFToggleGroup("ShowSortType")]
    [HideInInspector]
    public bool _BindShowSortType = true;
    /// <summary>
    /// This field is the serialized view for the binding ResetFriendList
    /// </summary>
    [UFToggleGroup("ResetFriendList")]
    [HideInInspector]
    public bool _BindResetFriendList = true;
    /// <summary>
    /// This field is the serialized view for the binding FriendList
    /// </summary>
    [UFToggleGroup("FriendList")]
    [HideInInspector]
    public bool _BindFriendList = true;
    /// <summary>
    /// The same old-name mapping applies to this flag.
    /// </summary>
    [FormerlySerializedAs("_OutCountonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("OutCount")]
    protected bool _OutCountOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _OutCount;
    /// <summary>
    /// This field is the serialized view for the binding OutCount
    /// </summary>
    [UFToggleGroup("OutCount")]
    [HideInInspector]
    public bool _BindOutCount = true;
    /// <summary>
    /// This field is the serialized view for the binding ReceivingList
    /// </summary>
    [UFToggleGroup("ReceivingList")]
    [HideInInspector]
    public bool _BindReceivingList = true;
    /// <summary>
    /// This field is the serialized view for the binding ResetSendingList
    /// </summary>
    [UFToggleGroup("ResetSendingList")]
    [HideInInspector]
    public bool _BindResetSendingList = true;
    /// <summary>
    /// This field is the serialized view for the binding ResetReceivingList
    /// </summary>
    [UFToggleGroup("ResetReceivingList")]
    [HideInInspector]
    public bool _BindResetReceivingList = true;
    /// <summary>
    /// The same old-name mapping applies to this flag.
    /// </summary>
    [FormerlySerializedAs("_EmptyFriendListonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("EmptyFriendList")]
    protected bool _EmptyFriendListOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public bool _EmptyFriendList;
    /// <summary>
    /// This field is the serialized view for the binding EmptyFriendList
    /// </summary>
    [UFToggleGroup("EmptyFriendList")]
    [HideInInspector]
    public bool _BindEmptyFriendList = true;
    /// <summary>
    /// The same old-name mapping applies to this flag.
    /// </summary>
    [FormerlySerializedAs("_FriendNewonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("FriendNew")]
    protected bool _FriendNewOnlyWhenChanged;
    /// <summary>
    /// SocialScreen
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _FriendNew;
    /// <summary>
    /// This field is the serialized view for the binding FriendNew
    /// </summary>
    [UFToggleGroup("FriendNew")]
    [HideInInspector]
    public bool _BindFriendNew = true;
    /// <summary>
    /// Gets the default ViewModel Identifier. e.g.: MyGameObject.ToViewModel(DefaultIdentifier)
    /// </summary>
    public override string DefaultIdentifier
    {
        // No identifier of its own is added here; the base class decides it.
        get
        {
            return base.DefaultIdentifier;
        }
    }
    /// <summary>
    ///  Gets the view's view-model type.  This is used when a view is created via a template as a view for a sub-screen via navigating
    /// </summary>
    public override Type ViewModelType
    {
        get
        {
            // Views created from a template for a sub-screen are matched to their view model
            // through this type, so it has to stay in step with the cast made in SocialScreen.
            return typeof(SocialScreenViewModel);
        }
    }
    /// <summary>
    /// Strongly typed Get/Set wrapper for accessing the ViewModel
    /// </summary>
    public SocialScreenViewModel SocialScreen
    {
        get
        {
            // The cast throws if the view holds a view model of any other type, so ViewModelType
            // and this cast have to agree.
            return (SocialScreenViewModel)ViewModelObject;
        }
    }
    /// <summary>
    /// This method is used to set default properties on the ViewModel if it was created in the scene.
    /// </summary>
    /// <param name="model">The ViewModel instance</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        // The base call runs first, and then the Inspector values written below overwrite whatever
        // defaults it left on these properties.
        base.InitializeViewModel(model);
        // The cast throws if the view model handed in is not a SocialScreenViewModel.
        var value = ((SocialScreenViewModel)(model));
        // Only the plain value properties are seeded from the Inspector; the lists and commands
        // are left as the view model already has them.
        value.FriendCount = this._FriendCount;
        value.OutBoxNew = this._OutBoxNew;
        value.EmptyReceivingList = this._EmptyReceivingList;
        value.InCount = this._InCount;
        value.FriendSortType = this._FriendSortType;
        value.InBoxNew = this._InBoxNew;
        value.CanSendHonorAll = this._CanSendHonorAll;
        value.EmptySendingList = this._EmptySendingList;
        value.FriendSortDirection = this._FriendSortDirection;
        value.ShowSortType = this._ShowSortType;
        value.OutCount = this._OutCount;
        value.EmptyFriendList = this._EmptyFriendList;
        value.FriendNew = this._FriendNew;
    }
    /// <summary>
    /// Use this method to bind observables to UnityEvents, override this method if you want to perform custom bindings.
    /// </summary>
    public override void Bind()
    {
        // Base bindings are set up before this class subscribes to anything, so the handlers below
        // are added after them.
        base.Bind();
        // A toggle left off skips its subscription entirely, so the matching handler below is
        // never called, even when a subclass overrides it.
        if (_BindFriendCount)
        {
            // When the only-when-changed flag is false, the handler may also be called with values
            // that repeat the previous one, depending on how BindProperty treats that flag.
            this.BindProperty<System.Int32>(SocialScreen.FriendCountProperty, FriendCountChanged, _FriendCountOnlyWhenChanged);
        }
        if (_BindSortFriendListDefault)
        {
            // Command bindings call their handler after the command has been executed, not when a
            // property changes.
            this.BindCommandExecuted<SortFriendListDefaultCommand>(SocialScreen.SortFriendListDefault, SortFriendListDefaultExecuted);
        }
        if (_BindOutBoxNew)
        {
            this.BindProperty<System.Int32>(SocialScreen.OutBoxNewProperty, OutBoxNewChanged, _OutBoxNewOnlyWhenChanged);
        }
        if (_BindEmptyReceivingList)
        {
            this.BindProperty<System.Boolean>(SocialScreen.EmptyReceivingListProperty, EmptyReceivingListChanged, _EmptyReceivingListOnlyWhenChanged);
        }
        if (_BindInCount)
        {
            this.BindProperty<System.Int32>(SocialScreen.InCountProperty, InCountChanged, _InCountOnlyWhenChanged);
        }
        if (_BindSortFriendListByLogin)
        {
            this.BindCommandExecuted<SortFriendListByLoginCommand>(SocialScreen.SortFriendListByLogin, SortFriendListByLoginExecuted);
        }
        if (_BindFriendSortType)
        {
            this.BindProperty<FriendSortType>(SocialScreen.FriendSortTypeProperty, FriendSortTypeChanged, _FriendSortTypeOnlyWhenChanged);
        }
        if (_BindInBoxNew)
        {
            this.BindProperty<System.Int32>(SocialScreen.InBoxNewProperty, InBoxNewChanged, _InBoxNewOnlyWhenChanged);
        }
        if (_BindCanSendHonorAll)
        {
            this.BindProperty<System.Boolean>(SocialScreen.CanSendHonorAllProperty, CanSendHonorAllChanged, _CanSendHonorAllOnlyWhenChanged);
        }
        if (_BindEmptySendingList)
        {
            this.BindProperty<System.Boolean>(SocialScreen.EmptySendingListProperty, EmptySendingListChanged, _EmptySendingListOnlyWhenChanged);
        }
        if (_BindFriendSortDirection)
        {
            this.BindProperty<SortDirection>(SocialScreen.FriendSortDirectionProperty, FriendSortDirectionChanged, _FriendSortDirectionOnlyWhenChanged);
        }
        if (_BindSortFriendListByName)
        {
            this.BindCommandExecuted<SortFriendListByNameCommand>(SocialScreen.SortFriendListByName, SortFriendListByNameExecuted);
        }
        if (_BindSendingList)
        {
            // The three row lists share FriendRowViewModel but each has its own add and remove
            // handlers, so one list's rows never reach another list's handlers.
            this.BindCollection<FriendRowViewModel>(SocialScreen.SendingList, SendingListOnAdd, SendingListOnRemove);
        }
        if (_BindShowSortType)
        {
            this.BindProperty<System.Boolean>(SocialScreen.ShowSortTypeProperty, ShowSortTypeChanged, _ShowSortTypeOnlyWhenChanged);
        }
        if (_BindResetFriendList)
        {
            this.BindCommandExecuted<ResetFriendListCommand>(SocialScreen.ResetFriendList, ResetFriendListExecuted);
        }
        if (_BindFriendList)
        {
            // The friend list is bound the same way; changes to it go only to FriendListOnAdd and
            // FriendListOnRemove.
            this.BindCollection<FriendRowViewModel>(SocialScreen.FriendList, FriendListOnAdd, FriendListOnRemove);
        }
        if (_BindOutCount)
        {
            this.BindProperty<System.Int32>(SocialScreen.OutCountProperty, OutCountChanged, _OutCountOnlyWhenChanged);
        }
        if (_BindReceivingList)
        {
            // The receiving list is bound the same way; its changes go only to ReceivingListOnAdd
            // and ReceivingListOnRemove.
            this.BindCollection<FriendRowViewModel>(SocialScreen.ReceivingList, ReceivingListOnAdd, ReceivingListOnRemove);
        }
        if (_BindResetSendingList)
        {
            this.BindCommandExecuted<ResetSendingListCommand>(SocialScreen.ResetSendingList, ResetSendingListExecuted);
        }
        if (_BindResetReceivingList)
        {
            this.BindCommandExecuted<ResetReceivingListCommand>(SocialScreen.ResetReceivingList, ResetReceivingListExecuted);
        }
        if (_BindEmptyFriendList)
        {
            this.BindProperty<System.Boolean>(SocialScreen.EmptyFriendListProperty, EmptyFriendListChanged, _EmptyFriendListOnlyWhenChanged);
        }
        if (_BindFriendNew)
        {
            this.BindProperty<System.Int32>(SocialScreen.FriendNewProperty, FriendNewChanged, _FriendNewOnlyWhenChanged);
        }
    }
    /// <summary>
    /// Called when the FriendCount observable is updated.
    /// </summary>
    public virtual void FriendCountChanged(int arg1)
    {
    }
    /// <summary>
    /// Called when the SortFriendList_Default observable is updated.
    /// </summary>
    public virtual void SortFriendListDefaultExecuted(SortFriendListDefaultCommand command)
    {
    }
    /// <summary>
    /// Called when the OutBoxNew observable is updated.
    /// </summary>
    public virtual void OutBoxNewChanged(int arg1)
    {
    }
    /// <summary>
    /// Called when the EmptyReceivingList observable is updated.
    /// </summary>
    public virtual void EmptyReceivingListChanged(bool arg1)
    {
    }
    /// <summary>
    /// Called when the InCount observable is updated.
    /// </summary>
    public virtual void InCountChanged(int arg1)
    {
    }
    /// <summary>
    /// Called when the SortFriendList_ByLogin observable is updated.
    /// </summary>
    public virtual void SortFriendListByLoginExecuted(SortFriendListByLoginCommand command)
    {
    }
    /// <summary>
    /// Called when the FriendSortType observable is updated.
    /// </summary>
    public virtual void FriendSortTypeChanged(FriendSortType arg1)
    {
    }
    /// <summary>
    /// Called when the InBoxNew observable is updated.
    /// </summary>
    public virtual void InBoxNewChanged(int arg1)
    {
    }
    /// <summary>
    /// Called when the CanSendHonorAll observable is updated.
    /// </summary>
    public virtual void CanSendHonorAllChanged(bool arg1)
    {
    }
    /// <summary>
    /// Called when the EmptySendingList observable is updated.
    /// </summary>
    public virtual void EmptySendingListChanged(bool arg1)
    {
    }
    /// <summary>
    /// Called when the FriendSortDirection observable is updated.
    /// </summary>
    public virtual void FriendSortDirectionChanged(SortDirection arg1)
    {
    }
    /// <summary>
    /// Called when the SortFriendList_ByName observable is updated.
    /// </summary>
    public virtual void SortFriendListByNameExecuted(SortFriendListByNameCommand command)
    {
    }
    /// <summary>
    /// Called when an item is added to the SendingList observable list.
    /// </summary>
    public virtual void SendingListOnAdd(FriendRowViewModel arg1)
    {
    }
    /// <summary>
    /// Called when an item is removed to the SendingList observable list.
    /// </summary>
    public virtual void SendingListOnRemove(FriendRowViewModel arg1)
    {
    }
    /// <summary>
    /// Called when the ShowSortType observable is updated.
    /// </summary>
    public virtual void ShowSortTypeChanged(bool arg1)
    {
    }
    /// <summary>
    /// Called when the ResetFriendList observable is updated.
    /// </summary>
    public virtual void ResetFriendListExecuted(ResetFriendListCommand command)
    {
    }
    /// <summary>
    /// Called when an item is added to the FriendList observable list.
    /// </summary>
    public virtual void FriendListOnAdd(FriendRowViewModel arg1)
    {
    }
    /// <summary>
    /// Called when an item is removed to the FriendList observable list.
    /// </summary>
    public virtual void FriendListOnRemove(FriendRowViewModel arg1)
    {
    }
    /// <summary>
    /// Called when the OutCount observable is updated.
    /// </summary>
    public virtual void OutCountChanged(int arg1)
    {
    }
    /// <summary>
    /// Called when an item is added to the ReceivingList observable list.
    /// </summary>
    public virtual void ReceivingListOnAdd(FriendRowViewModel arg1)
    {
    }
    /// <summary>
    /// Called when an item is removed to the ReceivingList observable list.
    /// </summary>
    public virtual void ReceivingListOnRemove(FriendRowViewModel arg1)
    {
    }
    /// <summary>
    /// Called when the ResetSendingList observable is updated.
    /// </summary>
    public virtual void ResetSendingListExecuted(ResetSendingListCommand command)
    {
    }
    /// <summary>
    /// Called when the ResetReceivingList observable is updated.
    /// </summary>
    public virtual void ResetReceivingListExecuted(ResetReceivingListCommand command)
    {
    }
    /// <summary>
    /// Called when the EmptyFriendList observable is updated.
    /// </summary>
    public virtual void EmptyFriendListChanged(bool arg1)
    {
    }
    /// <summary>
    /// Called when the FriendNew observable is updated.
    /// </summary>
    public virtual void FriendNewChanged(int arg1)
    {
    }
    /// <summary>
    /// Each Execute method pushes a new command on the matching view-model stream, with this
    /// screen's view model as Sender, and returns without waiting for any result.
    /// </summary>
    public virtual void ExecuteUpdateHonorButton()
    {
        // SocialScreen is read here, so calling any Execute method before a view model is attached
        // will fail at this point.
        this.SocialScreen.UpdateHonorButton.OnNext(new UpdateHonorButtonCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteSortFriendListByName()
    {
        this.SocialScreen.SortFriendListByName.OnNext(new SortFriendListByNameCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteLoadFriendList()
    {
        this.SocialScreen.LoadFriendList.OnNext(new LoadFriendListCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteSortFriendListByLogin()
    {
        this.SocialScreen.SortFriendListByLogin.OnNext(new SortFriendListByLoginCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteSortFriendListDefault()
    {
        this.SocialScreen.SortFriendListDefault.OnNext(new SortFriendListDefaultCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteLoadReceivingList()
    {
        this.SocialScreen.LoadReceivingList.OnNext(new LoadReceivingListCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteShareTwitter()
    {
        this.SocialScreen.ShareTwitter.OnNext(new ShareTwitterCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteChangeSortDirection()
    {
        this.SocialScreen.ChangeSortDirection.OnNext(new ChangeSortDirectionCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteOpenTabFriend()
    {
        this.SocialScreen.OpenTabFriend.OnNext(new OpenTabFriendCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteOpenTabOutbox()
    {
        this.SocialScreen.OpenTabOutbox.OnNext(new OpenTabOutboxCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteOpenTabRequest()
    {
        this.SocialScreen.OpenTabRequest.OnNext(new OpenTabRequestCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteLoadSendingList()
    {
        this.SocialScreen.LoadSendingList.OnNext(new LoadSendingListCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteResetFriendList()
    {
        // This view method is also bound above through ResetFriendListExecuted, so triggering it
        // here causes that handler to run as well.
        this.SocialScreen.ResetFriendList.OnNext(new ResetFriendListCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteOpenTabInbox()
    {
        this.SocialScreen.OpenTabInbox.OnNext(new OpenTabInboxCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteResetReceivingList()
    {
        // This command is bound above through ResetReceivingListExecuted, so triggering it here
        // causes that handler to run as well.
        this.SocialScreen.ResetReceivingList.OnNext(new ResetReceivingListCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteOpenSortType()
    {
        this.SocialScreen.OpenSortType.OnNext(new OpenSortTypeCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteSendHonor()
    {
        this.SocialScreen.SendHonor.OnNext(new SendHonorCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteShareLine()
    {
        this.SocialScreen.ShareLine.OnNext(new ShareLineCommand() { Sender = this.SocialScreen,  });
    }
    public virtual void ExecuteResetSendingList()
    {
        // This command is bound above through ResetSendingListExecuted, so triggering it here
        // causes that handler to run as well.
        this.SocialScreen.ResetSendingList.OnNext(new ResetSendingListCommand() { Sender = this.SocialScreen,  });
    }
}
