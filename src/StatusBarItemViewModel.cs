/*
 * Holds one status bar item's type, icon and value as observable uFrame properties. Bind creates
 * the three P<T> objects, FillProperties registers them after the base entries, and the plain
 * Type, Icon and Value accessors read and write through them. StatusBarItemViewModel adds nothing
 * to the base.
 */
using uFrame.MVVM.ViewModels;
using UnityEngine;


public class StatusBarItemViewModelBase : ViewModel
{
    /// <summary>
    /// Null until Bind runs; the Type accessor dereferences it, so reading or writing Type before
    /// Bind throws NullReferenceException.
    /// </summary>
    private P<StatusBarItemType> _TypeProperty;
    private P<string> _IconProperty;
    private P<string> _ValueProperty;

    public StatusBarItemViewModelBase(string id): base(id)
    {
    }

    public virtual P<StatusBarItemType> TypeProperty
    {
        get { return _TypeProperty; }
        set
        {
                _TypeProperty = value; 
        }
    }
    public virtual P<string> IconProperty
    {
        get { return _IconProperty; }
        set
        {
                _IconProperty = value; 
        }
    }
    public virtual P<string> ValueProperty
    {
        get { return _ValueProperty; }
        set
        {
                _ValueProperty = value; 
        }
    }

    public virtual StatusBarItemType Type
    {
        get { return TypeProperty.Value; }
        set { TypeProperty.Value = value; }
    }
    public virtual string Icon
    {
        get { return IconProperty.Value; }
        set { IconProperty.Value = value; }
    }
    public virtual string Value
    {
        get { return ValueProperty.Value; }
        set { ValueProperty.Value = value; }
    }


    public override void Bind()
    {
        base.Bind();
        // Each string names the property and matches its wrapper accessor; Bind must run before
        // any accessor is used.
        _TypeProperty = new P<StatusBarItemType>(this,"Type");
        _IconProperty = new P<string>(this,"Icon");
        _ValueProperty = new P<string>(this,"Value");
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The four flags are uFrame's element, collection, enum and computed markers; all are
        // false here, so these register as plain values.
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false,
            false, false));
        list.Add(new ViewModelPropertyInfo(_IconProperty, false, false,
            false, false));
        list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false,
            false, false));
    }

    
}

public class StatusBarItemViewModel : StatusBarItemViewModelBase {
    public StatusBarItemViewModel(string id): base(id)
    {
    }

}
