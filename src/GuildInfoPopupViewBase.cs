/*
 * Connects a guild info popup view to its view model in three ways. Values set on the component
 * are copied into the model when it is initialized. Bind then attaches the member list and two
 * properties, each only when its _Bind toggle is true. The Execute methods publish commands into
 * the model's command streams. The change handlers and list hooks are empty virtual methods for a
 * subclass to fill in, so the binding alone changes nothing visible.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class GuildInfoPopupViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Serialized seed value copied into the model's MemberCount by InitializeViewModel; it is
    /// hidden in the inspector and grouped with the other view model seeds.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public int _MemberCount;
    
    /// <summary>
    /// Seed for the model's GuildInfo, assigned by reference in InitializeViewModel.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    public GuildInfo _GuildInfo;
    
    /// <summary>
    /// Holds a view, not a model; InitializeViewModel turns it into the GuildScreenViewModel behind
    /// that view.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public uFrame.MVVM.Views.ViewBase _GuildScreen;
    
    /// <summary>
    /// Transform under which member row views are placed by the collection binding;
    /// FormerlySerializedAs keeps values that scenes saved under the old lowercase name.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("ListMember")]
    [FormerlySerializedAs("_ListMemberparent")]
    [UnityEngine.SerializeField()]
    protected UnityEngine.Transform _ListMemberParent;
    
    /// <summary>
    /// Passed unchanged as the last argument of BindToViewCollection for the member list.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [FormerlySerializedAs("_ListMemberviewFirst")]
    [uFrame.MVVM.Attributes.UFGroup("ListMember")]
    [UnityEngine.SerializeField()]
    protected bool _ListMemberViewFirst;
    
    /// <summary>
    /// Handed as is to BindProperty for MemberCount and decides how that binding treats unchanged
    /// values.
    /// </summary>
    [FormerlySerializedAs("_MemberCountonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("MemberCount")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _MemberCountOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFGroup("GuildInfo")]
    [UnityEngine.SerializeField()]
    [FormerlySerializedAs("_GuildInfoonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    protected bool _GuildInfoOnlyWhenChanged;
    
    /// <summary>
    /// When false, Bind skips the member list binding entirely, so the list hooks below are never
    /// attached.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("ListMember")]
    [UnityEngine.HideInInspector()]
    public bool _BindListMember = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("MemberCount")]
    [UnityEngine.HideInInspector()]
    public bool _BindMemberCount = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("GuildInfo")]
    [UnityEngine.HideInInspector()]
    public bool _BindGuildInfo = true;

    /// <summary>
    /// Returns the base identifier unchanged; it exists only as a place to override.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    /// <summary>
    /// Must match the model type that InitializeViewModel and GuildInfoPopup cast to, or those
    /// casts throw.
    /// </summary>
    public override System.Type ViewModelType
    {
        get
        {
            return typeof(GuildInfoPopupViewModel);
        }
    }

    /// <summary>
    /// Typed view of ViewModelObject; an explicit cast, so a model of another type throws
    /// InvalidCastException here.
    /// </summary>
    public GuildInfoPopupViewModel GuildInfoPopup
    {
        get
        {
            return ((GuildInfoPopupViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        // The base runs first, and the seed values are copied only after it.
        base.InitializeViewModel(model);
        var castedViewModel = ((GuildInfoPopupViewModel)(model));
        castedViewModel.MemberCount = this._MemberCount;
        castedViewModel.GuildInfo = this._GuildInfo;
        // A missing view gives null, and so does a view whose model is not a GuildScreenViewModel,
        // because of the as-cast; for example, a screen view backed by some other model type
        // leaves GuildScreen null.
        castedViewModel.GuildScreen = this._GuildScreen == null ? null : ViewService.FetchViewModel(this._GuildScreen) as GuildScreenViewModel;
    }

    public override void Bind()
    {
        // Base bindings are attached before this view's own ones.
        base.Bind();
        if (this._BindListMember) {
            // Each GuildMemberRowViewModel in ListMember gets a view from ListMemberCreateView,
            // and the Added and Removed hooks are called for those views.
            ViewBindings.BindToViewCollection<GuildMemberRowViewModel>(this, this.GuildInfoPopup.ListMember, ListMemberCreateView, ListMemberAdded, ListMemberRemoved, this._ListMemberParent, this._ListMemberViewFirst);
        }
        if (this._BindMemberCount) {
            ViewBindings.BindProperty<int>(this, this.GuildInfoPopup.MemberCountProperty, MemberCountChanged, _MemberCountOnlyWhenChanged);
        }
        if (this._BindGuildInfo) {
            ViewBindings.BindProperty<GuildInfo>(this, this.GuildInfoPopup.GuildInfoProperty, GuildInfoChanged, this._GuildInfoOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Builds the row view for one list entry through InstantiateView; override to pick a different
    /// view.
    /// </summary>
    public virtual ViewBase ListMemberCreateView(ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }

    /// <summary>
    /// Empty hook called by the collection binding; a subclass adds layout or animation here.
    /// </summary>
    public virtual void ListMemberAdded(ViewBase view)
    {
    }

    public virtual void ListMemberRemoved(ViewBase view)
    {
    }

    public virtual void MemberCountChanged(int arg1)
    {
    }

    public virtual void GuildInfoChanged(GuildInfo arg1)
    {
    }

    /// <summary>
    /// Sender is this popup's model, so whoever handles Close can tell which popup sent it; each
    /// call creates a new command object.
    /// </summary>
    public virtual void ExecuteClose()
    {
        this.GuildInfoPopup.Close.OnNext(new CloseCommand() {
                    Sender = GuildInfoPopup});
    }

    /// <summary>
    /// Same pattern as ExecuteClose, on the LoadListMember stream.
    /// </summary>
    public virtual void ExecuteLoadListMember()
    {
        this.GuildInfoPopup.LoadListMember.OnNext(new LoadListMemberCommand() {
                    Sender = GuildInfoPopup});
    }

    /// <summary>
    /// Publishes a JoinCommand whose Sender is this popup's model.
    /// </summary>
    public virtual void ExecuteJoin()
    {
        this.GuildInfoPopup.Join.OnNext(new JoinCommand() {
                    Sender = GuildInfoPopup});
    }
}
