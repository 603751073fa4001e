/*
 * Backs one row in a guild member list. The row's state is its display mode, the member's data,
 * whether check-in is shown, a reference back to the owning guild screen view model and the row's
 * index, each held in an observable P<T> wrapper so views can bind to it. Alongside these sit
 * eight signals, one per member action, each driven by a matching Execute method that pushes a
 * fresh parameterless command. Bind creates every wrapper and signal, so the plain accessors fail
 * with NullReferenceException until it has run. FillCommands and FillProperties then describe the
 * same objects to the framework by name and flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GuildMemberRowViewModelBase : ViewModel
{
    
    /// <summary>
    /// Typed with the MemberViewType enum; FillProperties sets the third flag only for this
    /// wrapper.
    /// </summary>
    private P<MemberViewType> _ViewTypeProperty;
    
    /// <summary>
    /// Holds the member record the row shows; commands carry no data, so handlers must read the
    /// member from here.
    /// </summary>
    private P<GuildMember> _InfoProperty;
    
    private P<bool> _ShowCheckInProperty;
    
    /// <summary>
    /// Reference back to the screen view model; it is the only wrapper registered with the first
    /// flag set.
    /// </summary>
    private P<GuildScreenViewModel> _GuildScreenProperty;
    
    /// <summary>
    /// Position of the row; nothing in this class keeps it in step with the list, so whoever fills
    /// the list must set it.
    /// </summary>
    private P<int> _IndexProperty;
    
    private Signal<KickCommand> _Kick;
    
    private Signal<GoHomeCommand> _GoHome;
    
    private Signal<SubAppointmentCommand> _SubAppointment;
    
    private Signal<RefuseCommand> _Refuse;
    
    /// <summary>
    /// ExecuteCheckIn does not consult ShowCheckIn, so any gating by that flag happens outside this
    /// class.
    /// </summary>
    private Signal<CheckInCommand> _CheckIn;
    
    private Signal<SubDismissalCommand> _SubDismissal;
    
    private Signal<AcceptCommand> _Accept;
    
    private Signal<DelegateCommand> _Delegate;
    
    public GuildMemberRowViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<MemberViewType> ViewTypeProperty
    {
        get
        {
            return _ViewTypeProperty;
        }
        set
        {
            _ViewTypeProperty = value;
        }
    }
    
    public virtual P<GuildMember> InfoProperty
    {
        get
        {
            return _InfoProperty;
        }
        set
        {
            _InfoProperty = value;
        }
    }
    
    public virtual P<bool> ShowCheckInProperty
    {
        get
        {
            return _ShowCheckInProperty;
        }
        set
        {
            _ShowCheckInProperty = value;
        }
    }
    
    public virtual P<GuildScreenViewModel> GuildScreenProperty
    {
        get
        {
            return _GuildScreenProperty;
        }
        set
        {
            _GuildScreenProperty = value;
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
    /// Goes through ViewTypeProperty, so reading or writing it before Bind throws
    /// NullReferenceException.
    /// </summary>
    public virtual MemberViewType ViewType
    {
        get
        {
            return this.ViewTypeProperty.Value;
        }
        set
        {
            this.ViewTypeProperty.Value = value;
        }
    }
    
    public virtual GuildMember Info
    {
        get
        {
            return this.InfoProperty.Value;
        }
        set
        {
            this.InfoProperty.Value = value;
        }
    }
    
    public virtual bool ShowCheckIn
    {
        get
        {
            return this.ShowCheckInProperty.Value;
        }
        set
        {
            this.ShowCheckInProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Setting this swaps the referenced screen view model inside the existing wrapper, whereas
    /// setting GuildScreenProperty replaces the wrapper object itself and leaves bindings on the
    /// old one.
    /// </summary>
    public virtual GuildScreenViewModel GuildScreen
    {
        get
        {
            return this.GuildScreenProperty.Value;
        }
        set
        {
            this.GuildScreenProperty.Value = value;
        }
    }
    
    public virtual int Index
    {
        get
        {
            return this.IndexProperty.Value;
        }
        set
        {
            this.IndexProperty.Value = value;
        }
    }
    
    public virtual Signal<KickCommand> Kick
    {
        get
        {
            return _Kick;
        }
        set
        {
            _Kick = value;
        }
    }
    
    public virtual Signal<GoHomeCommand> GoHome
    {
        get
        {
            return _GoHome;
        }
        set
        {
            _GoHome = value;
        }
    }
    
    public virtual Signal<SubAppointmentCommand> SubAppointment
    {
        get
        {
            return _SubAppointment;
        }
        set
        {
            _SubAppointment = value;
        }
    }
    
    public virtual Signal<RefuseCommand> Refuse
    {
        get
        {
            return _Refuse;
        }
        set
        {
            _Refuse = value;
        }
    }
    
    public virtual Signal<CheckInCommand> CheckIn
    {
        get
        {
            return _CheckIn;
        }
        set
        {
            _CheckIn = value;
        }
    }
    
    public virtual Signal<SubDismissalCommand> SubDismissal
    {
        get
        {
            return _SubDismissal;
        }
        set
        {
            _SubDismissal = value;
        }
    }
    
    public virtual Signal<AcceptCommand> Accept
    {
        get
        {
            return _Accept;
        }
        set
        {
            _Accept = value;
        }
    }
    
    public virtual Signal<DelegateCommand> Delegate
    {
        get
        {
            return _Delegate;
        }
        set
        {
            _Delegate = value;
        }
    }
    
    /// <summary>
    /// Signals are created before the property wrappers, but both sets exist only after this call
    /// returns; each P&lt;T&gt; name string matches its accessor, such as "Info" for Info.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.Kick = new Signal<KickCommand>(this);
        this.GoHome = new Signal<GoHomeCommand>(this);
        this.SubAppointment = new Signal<SubAppointmentCommand>(this);
        this.Refuse = new Signal<RefuseCommand>(this);
        this.CheckIn = new Signal<CheckInCommand>(this);
        this.SubDismissal = new Signal<SubDismissalCommand>(this);
        this.Accept = new Signal<AcceptCommand>(this);
        this.Delegate = new Signal<DelegateCommand>(this);
        this._ViewTypeProperty = new P<MemberViewType>(this, "ViewType");
        this._InfoProperty = new P<GuildMember>(this, "Info");
        this._ShowCheckInProperty = new P<bool>(this, "ShowCheckIn");
        this._GuildScreenProperty = new P<GuildScreenViewModel>(this, "GuildScreen");
        this._IndexProperty = new P<int>(this, "Index");
    }
    
    /// <summary>
    /// Every Execute method here has this shape: build a new parameterless command and push it
    /// through the matching signal with OnNext. Because the command is empty, a handler must read
    /// Info, Index or GuildScreen from the row to know which member is meant.
    /// </summary>
    public virtual void ExecuteKick()
    {
        this.Kick.OnNext(new KickCommand());
    }
    
    public virtual void ExecuteGoHome()
    {
        this.GoHome.OnNext(new GoHomeCommand());
    }
    
    public virtual void ExecuteSubAppointment()
    {
        this.SubAppointment.OnNext(new SubAppointmentCommand());
    }
    
    public virtual void ExecuteRefuse()
    {
        this.Refuse.OnNext(new RefuseCommand());
    }
    
    public virtual void ExecuteCheckIn()
    {
        this.CheckIn.OnNext(new CheckInCommand());
    }
    
    public virtual void ExecuteSubDismissal()
    {
        this.SubDismissal.OnNext(new SubDismissalCommand());
    }
    
    public virtual void ExecuteAccept()
    {
        this.Accept.OnNext(new AcceptCommand());
    }
    
    public virtual void ExecuteDelegate()
    {
        this.Delegate.OnNext(new DelegateCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Command names mirror the signal properties; typeof(void) records that none of the eight
        // take a parameter.
        list.Add(new ViewModelCommandInfo("Kick", this.Kick){ ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("GoHome", this.GoHome){ ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("SubAppointment", this.SubAppointment){ ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("Refuse", this.Refuse){ ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("CheckIn", this.CheckIn){ ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("SubDismissal", this.SubDismissal){ ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("Accept", this.Accept){ ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("Delegate", this.Delegate){ ParameterType=typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Third flag true only here, matching the one enum-typed value.
        list.Add(new ViewModelPropertyInfo(this._ViewTypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(this._InfoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._ShowCheckInProperty, false, false, false, false));
        // First flag true only here, matching the one value that holds a view model.
        list.Add(new ViewModelPropertyInfo(this._GuildScreenProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._IndexProperty, false, false, false, false));
    }
}
