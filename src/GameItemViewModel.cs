/*
 * Describes one game item for binding. The icon id, item type, description and name are each a
 * P<T> created in Bind and listed in FillProperties. The subclass also carries a data object
 * through IViewModelUframeData. Data is a typed view of that same stored object, so either
 * property can be used to set it.
 */
using uFrame.MVVM.ViewModels;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using System.Collections.Generic;



public partial class GameItemViewModelBase : ViewModel {
    private P<long> _IconProperty;
    
    private P<GameItemType> _TypeProperty;
    
    private P<string> _DescriptionProperty;
    
    private P<string> _NameProperty;
    
    public GameItemViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<long> IconProperty {
        get {
            return _IconProperty;
        }
        set {
            _IconProperty = value;
        }
    }
    
    public virtual P<GameItemType> TypeProperty {
        get {
            return _TypeProperty;
        }
        set {
            _TypeProperty = value;
        }
    }
    
    public virtual P<string> DescriptionProperty {
        get {
            return _DescriptionProperty;
        }
        set {
            _DescriptionProperty = value;
        }
    }
    
    public virtual P<string> NameProperty {
        get {
            return _NameProperty;
        }
        set {
            _NameProperty = value;
        }
    }
    
    public virtual long Icon {
        get {
            // Icon is stored as a long. Like every accessor here, it dereferences its P<T>, so it
            // is usable only after Bind has created it.
            return IconProperty.Value;
        }
        set {
            IconProperty.Value = value;
        }
    }
    
    public virtual GameItemType Type {
        get {
            return TypeProperty.Value;
        }
        set {
            TypeProperty.Value = value;
        }
    }
    
    public virtual string Description {
        get {
            return DescriptionProperty.Value;
        }
        set {
            DescriptionProperty.Value = value;
        }
    }
    
    public virtual string Name {
        get {
            return NameProperty.Value;
        }
        set {
            NameProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Each P<T> gets this view model and its property name. FillProperties reads these same
        // fields, so it reports null entries if it runs before Bind.
        _IconProperty = new P<long>(this, "Icon");
        _TypeProperty = new P<GameItemType>(this, "Type");
        _DescriptionProperty = new P<string>(this, "Description");
        _NameProperty = new P<string>(this, "Name");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DescriptionProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
    }
}

public partial class GameItemViewModel : GameItemViewModelBase, IViewModelUframeData
{
    
    public GameItemViewModel(string id) : 
            base(id) {
    }
    public ItemData Data
    {
        // This is an explicit cast. A stored null yields null, while a stored value of another
        // ViewModelUframeData type throws InvalidCastException.
        get { return (ItemData)ViewModelUframeData; }
        // This writes into ViewModelUframeData, so Data and the interface property always share
        // one stored value.
        set { ViewModelUframeData = value; }
    }
    /// <summary>
    /// This auto-property satisfies IViewModelUframeData. It is not a P&lt;T&gt; and is not listed
    /// in FillProperties, so it sits outside the observable properties reported to the framework.
    /// </summary>
    public ViewModelUframeData ViewModelUframeData { set; get; }
}
