/*
 * View model for one search-result row. It holds a GuildInfo, a row type and a reference to the
 * guild screen view model, plus Cancel, Join and ShowInfo command signals. Bind creates all three
 * signals and all three property wrappers. The typed accessors and FillCommands/FillProperties
 * read those fields, which stay null until Bind has run. The Execute methods push new commands
 * without a Sender.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;


public class GuildSearchRowViewModelBase : ViewModel
{
    /// <summary>
    /// These backing fields stay null until Bind assigns them. The virtual Property setters can
    /// also replace them.
    /// </summary>
    private P<GuildInfo> _GuildInfoProperty;
    
    private P<SearchRowType> _ViewTypeProperty;
    
    private P<GuildScreenViewModel> _GuildScreenProperty;
    
    private Signal< CancelCommand > _Cancel;
    
    private Signal< JoinCommand > _Join;
    
    private Signal< ShowInfoCommand > _ShowInfo;
    
    public GuildSearchRowViewModelBase (string id) : 
            base(id) {
    }

    public virtual P<GuildInfo> GuildInfoProperty
    {
        get
        {
            return _GuildInfoProperty;
        }
        set
        {
            _GuildInfoProperty = value;
        }
    }

    public virtual P<SearchRowType> ViewTypeProperty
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

    /// <summary>
    /// Reads through GuildInfoProperty, so calling it before Bind dereferences a null field and
    /// throws NullReferenceException.
    /// </summary>
    public virtual GuildInfo GuildInfo
    {
        get
        {
            return GuildInfoProperty.Value;
        }
        set
        {
            GuildInfoProperty.Value = value;
        }
    }
    
    public virtual SearchRowType ViewType
    {
        get
        {
            return ViewTypeProperty.Value;
        }
        set
        {
            ViewTypeProperty.Value = value;
        }
    }
    
    public virtual GuildScreenViewModel GuildScreen
    {
        get
        {
            return GuildScreenProperty.Value;
        }
        set
        {
            GuildScreenProperty.Value = value;
        }
    }
    
    public virtual Signal< CancelCommand > Cancel
    {
        get
        {
            return _Cancel;
        }
        set
        {
            _Cancel = value;
        }
    }
    
    public virtual Signal< JoinCommand > Join
    {
        get
        {
            return _Join;
        }
        set
        {
            _Join = value;
        }
    }
    
    public virtual Signal< ShowInfoCommand > ShowInfo
    {
        get
        {
            return _ShowInfo;
        }
        set
        {
            _ShowInfo = value;
        }
    }
    
    /// <summary>
    /// base.Bind() runs first, then the signals and property wrappers are created. The name strings
    /// given to the wrappers match the plain accessors GuildInfo, ViewType and GuildScreen.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Signals are assigned through the virtual setter, so an override of the Cancel setter
        // sees this assignment. The property wrappers below are written straight to their backing
        // fields instead.
        Cancel = new Signal<CancelCommand>(this);
        Join = new Signal<JoinCommand>(this);
        ShowInfo = new Signal<ShowInfoCommand>(this);
        _GuildInfoProperty = new P<GuildInfo>(this, "GuildInfo");
        _ViewTypeProperty = new P<SearchRowType>(this, "ViewType");
        _GuildScreenProperty = new P<GuildScreenViewModel>(this, "GuildScreen");
    }
    
    public virtual void ExecuteCancel()
    {
        // Unlike the views' Execute methods, this sets no Sender on the command.
        Cancel.OnNext(new CancelCommand());
    }
    
    public virtual void ExecuteJoin()
    {
        Join.OnNext(new JoinCommand());
    }
    
    public virtual void ExecuteShowInfo()
    {
        ShowInfo.OnNext(new ShowInfoCommand());
    }

    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // ParameterType typeof(void) is given for all three commands.
        list.Add(new ViewModelCommandInfo("Cancel", Cancel) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("Join", Join) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ShowInfo", ShowInfo) {ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The first flag is true only for GuildScreen, the one property holding another view
        // model. The third flag is true only for ViewType.
        list.Add(new ViewModelPropertyInfo(_GuildInfoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ViewTypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_GuildScreenProperty, true, false, false, false));
    }
}
