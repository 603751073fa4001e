/*
 * View model for one selectable icon entry. It holds the icon id, selected and current flags, and
 * links to both the guild screen and icon popup view models, with a single OnClick command signal.
 * Bind creates the signal and all five property wrappers. Until then the backing fields are null,
 * so the typed accessors and the Fill methods depend on Bind having run first. FillCommands and
 * FillProperties list these members in declaration order.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;


public class SelectIconItemViewModelBase : ViewModel
{
    private P<long> _IconProperty;
    
    private P<GuildScreenViewModel> _GuildScreenProperty;
    
    private P<bool> _IsSelectedProperty;
    
    /// <summary>
    /// Gives an entry a reference to a GuildIconPopupViewModel alongside its GuildScreen reference.
    /// </summary>
    private P<GuildIconPopupViewModel> _IconPopupProperty;
    
    private P<bool> _IsCurrentProperty;
    
    private Signal< OnClickCommand > _OnClick;
    
    public SelectIconItemViewModelBase (string id) : 
            base(id) {
    }

    public virtual P<long> IconProperty
    {
        get
        {
            return _IconProperty;
        }
        set
        {
            _IconProperty = value;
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

    public virtual P<bool> IsSelectedProperty
    {
        get
        {
            return _IsSelectedProperty;
        }
        set
        {
            _IsSelectedProperty = value;
        }
    }

    public virtual P<GuildIconPopupViewModel> IconPopupProperty
    {
        get
        {
            return _IconPopupProperty;
        }
        set
        {
            _IconPopupProperty = value;
        }
    }

    public virtual P<bool> IsCurrentProperty
    {
        get
        {
            return _IsCurrentProperty;
        }
        set
        {
            _IsCurrentProperty = value;
        }
    }

    /// <summary>
    /// Reads through IconProperty, so using it before Bind throws NullReferenceException on the
    /// null backing field.
    /// </summary>
    public virtual long Icon
    {
        get
        {
            return IconProperty.Value;
        }
        set
        {
            IconProperty.Value = value;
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
    
    /// <summary>
    /// IsSelected and IsCurrent are independent flags. Nothing here keeps them in step or limits
    /// how many entries set either one.
    /// </summary>
    public virtual bool IsSelected
    {
        get
        {
            return IsSelectedProperty.Value;
        }
        set
        {
            IsSelectedProperty.Value = value;
        }
    }
    
    public virtual GuildIconPopupViewModel IconPopup
    {
        get
        {
            return IconPopupProperty.Value;
        }
        set
        {
            IconPopupProperty.Value = value;
        }
    }
    
    public virtual bool IsCurrent
    {
        get
        {
            return IsCurrentProperty.Value;
        }
        set
        {
            IsCurrentProperty.Value = value;
        }
    }
    
    public virtual Signal< OnClickCommand > OnClick
    {
        get
        {
            return _OnClick;
        }
        set
        {
            _OnClick = value;
        }
    }
    
    /// <summary>
    /// base.Bind() runs first, then the signal, then the five property wrappers. The name passed to
    /// each wrapper matches its plain accessor.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Set through the virtual OnClick setter, while the property wrappers below go straight to
        // their backing fields.
        OnClick = new Signal<OnClickCommand>(this);
        _IconProperty = new P<long>(this, "Icon");
        _GuildScreenProperty = new P<GuildScreenViewModel>(this, "GuildScreen");
        _IsSelectedProperty = new P<bool>(this, "IsSelected");
        _IconPopupProperty = new P<GuildIconPopupViewModel>(this, "IconPopup");
        _IsCurrentProperty = new P<bool>(this, "IsCurrent");
    }
    
    public virtual void ExecuteOnClick()
    {
        // The command is created without a Sender.
        OnClick.OnNext(new OnClickCommand());
    }

    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnClick", OnClick) {ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
        // The first flag is true only for the two view-model-typed members, GuildScreen and
        // IconPopup. The other three properties pass all four flags as false.
        list.Add(new ViewModelPropertyInfo(_GuildScreenProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsSelectedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IconPopupProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsCurrentProperty, false, false, false, false));
    }
}
