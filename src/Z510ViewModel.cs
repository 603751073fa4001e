/*
 * View model with four string properties, an untyped item collection and one reload command. Bind
 * must run before any accessor is used, because it creates the signal and property objects. Until
 * then the backing fields are null, so Message and the other value accessors throw
 * NullReferenceException. FillCommands and FillProperties report these members to the framework.
 * Z510ViewModel is the empty concrete subclass, built from an id.
 */
using UniRx;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;






public class Z510ViewModelBase : ViewModel
{
    
    private P<string> _MessageProperty;
    
    private P<string> _HeaderProperty;
    
    private P<string> _FooterProperty;
    
    private P<string> _ItemViewNameProperty;
    
    /// <summary>
    /// The element type is object, so nothing here limits what goes into Items.
    /// </summary>
    private ModelCollection<object> _Items;
    
    private Signal<ReloadZ510Command> _ReloadZ510;

    public Z510ViewModelBase(string id) : base(id)
    {
    }

    public virtual P<string> MessageProperty
    {
        get
        {
            return _MessageProperty;
        }
        set {
            _MessageProperty = value;
        }
    }
    
    public virtual P<string> HeaderProperty
    {
        get
        {
            return _HeaderProperty;
        }
        set {
            _HeaderProperty = value;
        }
    }
    
    public virtual P<string> FooterProperty
    {
        get
        {
            return _FooterProperty;
        }
        set {
            _FooterProperty = value;
        }
    }
    
    public virtual P<string> ItemViewNameProperty
    {
        get
        {
            return _ItemViewNameProperty;
        }
        set {
            _ItemViewNameProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go through MessageProperty.Value, and the same holds for Header, Footer and
    /// ItemViewName.
    /// </summary>
    public virtual string Message
    {
        get
        {
            return MessageProperty.Value;
        }
        set {
            MessageProperty.Value = value;
        }
    }
    
    public virtual string Header
    {
        get
        {
            return HeaderProperty.Value;
        }
        set {
            HeaderProperty.Value = value;
        }
    }
    
    public virtual string Footer
    {
        get
        {
            return FooterProperty.Value;
        }
        set {
            FooterProperty.Value = value;
        }
    }
    
    public virtual string ItemViewName
    {
        get
        {
            return ItemViewNameProperty.Value;
        }
        set {
            ItemViewNameProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<object> Items
    {
        get
        {
            return _Items;
        }
        set {
            _Items = value;
        }
    }
    
    public virtual Signal<ReloadZ510Command> ReloadZ510
    {
        get
        {
            return _ReloadZ510;
        }
        set {
            _ReloadZ510 = value;
        }
    }


    /// <summary>
    /// ReloadZ510 is assigned through its virtual setter, while the other members are set on their
    /// fields directly. So only an override of ReloadZ510's setter sees its new instance.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        ReloadZ510 = new Signal<ReloadZ510Command>(this);
        _MessageProperty = new P<string>(this, "Message");
        _HeaderProperty = new P<string>(this, "Header");
        _FooterProperty = new P<string>(this, "Footer");
        _ItemViewNameProperty = new P<string>(this, "ItemViewName");
        _Items = new ModelCollection<object>(this, "Items");
    }

    /// <summary>
    /// Sends a ReloadZ510Command without setting Sender, unlike the views, which always set it.
    /// </summary>
    public virtual void ExecuteReloadZ510()
    {
        ReloadZ510.OnNext(new ReloadZ510Command());
    }

    /// <summary>
    /// Registers ReloadZ510 with ParameterType void, matching the parameterless ExecuteReloadZ510.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ReloadZ510", ReloadZ510)
        {
            ParameterType = typeof(void)
        });
    }

    /// <summary>
    /// Adds the backing fields as they are at call time, so a call before Bind would add null
    /// properties. Items is the only entry that passes true as the second flag, which sets it apart
    /// from the four string properties.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_MessageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HeaderProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_FooterProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ItemViewNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Items, false, true, false, false));
    }
}



/// <summary>
/// Concrete type that only forwards the id; all members come from the base.
/// </summary>
public class Z510ViewModel : Z510ViewModelBase
{
    public Z510ViewModel(string id) : base(id)
    {
    }
}
