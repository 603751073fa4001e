/*
 * Binds one guild member row view to its model. Serialized seeds set the row's view type, member
 * info, check-in flag, index and owning guild screen when the model is initialized. Bind attaches
 * four properties to empty virtual handlers, each switchable by its own toggle. Eight Execute
 * methods turn UI actions such as kick, accept or check-in into commands sent on the model's
 * streams, each tagged with the row's model as sender so a handler can tell which member was acted
 * on.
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

public class GuildMemberRowViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Seed for the model's ViewType, a MemberViewType value followed later through
    /// ViewTypeProperty.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public MemberViewType _ViewType;
    
    /// <summary>
    /// Member data for this row, assigned by reference into the model's Info.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public GuildMember _Info;
    
    /// <summary>
    /// Initial value of the model's ShowCheckIn flag.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    public bool _ShowCheckIn;
    
    /// <summary>
    /// A view whose model is fetched through ViewService in InitializeViewModel; only a
    /// GuildScreenViewModel is kept.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public uFrame.MVVM.Views.ViewBase _GuildScreen;
    
    /// <summary>
    /// Seed for the row's Index in the model.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public int _Index;
    
    /// <summary>
    /// These four flags are passed through unchanged as the last argument of their matching
    /// BindProperty call.
    /// </summary>
    [FormerlySerializedAs("_ViewTypeonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("ViewType")]
    [UnityEngine.SerializeField()]
    protected bool _ViewTypeOnlyWhenChanged;
    
    [UnityEngine.SerializeField()]
    [FormerlySerializedAs("_IndexonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("Index")]
    protected bool _IndexOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFGroup("Info")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [FormerlySerializedAs("_InfoonlyWhenChanged")]
    protected bool _InfoOnlyWhenChanged;
    
    [UnityEngine.SerializeField()]
    [FormerlySerializedAs("_ShowCheckInonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("ShowCheckIn")]
    [UnityEngine.HideInInspector()]
    protected bool _ShowCheckInOnlyWhenChanged;
    
    /// <summary>
    /// Each toggle, when false, makes Bind skip that property, so its handler is never attached.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("ViewType")]
    [UnityEngine.HideInInspector()]
    public bool _BindViewType = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Index")]
    public bool _BindIndex = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Info")]
    public bool _BindInfo = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowCheckIn")]
    public bool _BindShowCheckIn = true;

    /// <summary>
    /// Returns the base identifier unchanged.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    public override System.Type ViewModelType
    {
        get
        {
            return typeof(GuildMemberRowViewModel);
        }
    }

    /// <summary>
    /// Explicit cast of ViewModelObject; a model of another type throws here and in every Execute
    /// method that uses it.
    /// </summary>
    public GuildMemberRowViewModel GuildMemberRow
    {
        get
        {
            return ((GuildMemberRowViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        // Base initialization comes first; the five seeds are copied afterwards.
        base.InitializeViewModel(model);
        var castedViewModel = ((GuildMemberRowViewModel)(model));
        castedViewModel.ViewType = this._ViewType;
        castedViewModel.Info = this._Info;
        castedViewModel.ShowCheckIn = this._ShowCheckIn;
        // A null field or a screen view backed by another model type both leave GuildScreen null
        // because of the as-cast.
        castedViewModel.GuildScreen = this._GuildScreen == null ? null : ViewService.FetchViewModel(this._GuildScreen) as GuildScreenViewModel;
        castedViewModel.Index = this._Index;
    }

    public override void Bind()
    {
        // Base bindings are attached before the four property bindings.
        base.Bind();
        if (this._BindViewType) {
            ViewBindings.BindProperty<MemberViewType>(this, this.GuildMemberRow.ViewTypeProperty, ViewTypeChanged, _ViewTypeOnlyWhenChanged);
        }
        if (this._BindIndex) {
            ViewBindings.BindProperty<int>(this, this.GuildMemberRow.IndexProperty, IndexChanged, _IndexOnlyWhenChanged);
        }
        if (this._BindInfo) {
            ViewBindings.BindProperty<GuildMember>(this, this.GuildMemberRow.InfoProperty, InfoChanged, _InfoOnlyWhenChanged);
        }
        if (this._BindShowCheckIn) {
            ViewBindings.BindProperty<bool>(this, this.GuildMemberRow.ShowCheckInProperty, ShowCheckInChanged, _ShowCheckInOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty handler for view type changes; a subclass switches which buttons the row shows.
    /// </summary>
    public virtual void ViewTypeChanged(MemberViewType arg1)
    {
    }

    public virtual void IndexChanged(int arg1)
    {
    }

    /// <summary>
    /// Receives the bound GuildMember; a subclass fills the row's labels from it.
    /// </summary>
    public virtual void InfoChanged(GuildMember arg1)
    {
    }

    /// <summary>
    /// Receives the check-in flag from the binding.
    /// </summary>
    public virtual void ShowCheckInChanged(bool arg1)
    {
    }

    /// <summary>
    /// Every Execute method here builds a new command, sets Sender to this row's model and pushes
    /// it with OnNext on the matching stream.
    /// </summary>
    public virtual void ExecuteKick()
    {
        this.GuildMemberRow.Kick.OnNext(new KickCommand() {
                    Sender = GuildMemberRow});
    }

    public virtual void ExecuteGoHome()
    {
        this.GuildMemberRow.GoHome.OnNext(new GoHomeCommand() {
                    Sender = GuildMemberRow});
    }

    public virtual void ExecuteSubAppointment()
    {
        this.GuildMemberRow.SubAppointment.OnNext(new SubAppointmentCommand() {
                    Sender = GuildMemberRow});
    }

    public virtual void ExecuteRefuse()
    {
        this.GuildMemberRow.Refuse.OnNext(new RefuseCommand() {
                    Sender = GuildMemberRow});
    }

    /// <summary>
    /// Publishes CheckInCommand on the CheckIn stream.
    /// </summary>
    public virtual void ExecuteCheckIn()
    {
        this.GuildMemberRow.CheckIn.OnNext(new CheckInCommand() {
                    Sender = GuildMemberRow});
    }

    public virtual void ExecuteSubDismissal()
    {
        this.GuildMemberRow.SubDismissal.OnNext(new SubDismissalCommand() {
                    Sender = GuildMemberRow});
    }

    public virtual void ExecuteAccept()
    {
        this.GuildMemberRow.Accept.OnNext(new AcceptCommand() {
                    Sender = GuildMemberRow});
    }

    /// <summary>
    /// Publishes DelegateCommand, a command type of this program, on the model's Delegate stream.
    /// </summary>
    public virtual void ExecuteDelegate()
    {
        this.GuildMemberRow.Delegate.OnNext(new DelegateCommand() {
                    Sender = GuildMemberRow});
    }
}
