/*
 * Holds a list header's integer Id and string Name as P<T> objects for uFrame MVVM binding. Bind
 * creates both objects and FillProperties reports them. The plain Id and Name accessors read and
 * write through .Value, so they work only after Bind has run; before that the fields are null and
 * any access throws.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class ListViewHeaderViewModelBase : ViewModel
{
    private P<int> _IdProperty;
    private P<string> _NameProperty;
    public ListViewHeaderViewModelBase(string id) : base(id) { }
    public virtual P<int> IdProperty
    {
        get { return _IdProperty; }
        set { _IdProperty = value; }
    }
    public virtual P<string> NameProperty
    {
        get { return _NameProperty; }
        set { _NameProperty = value; }
    }
    public virtual int Id
    {
        get { return IdProperty.Value; }
        set { IdProperty.Value = value; }
    }
    public virtual string Name
    {
        get { return NameProperty.Value; }
        set { NameProperty.Value = value; }
    }
    /// <summary>
    /// The name strings passed here are the same as the public accessor names Id and Name.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        _IdProperty = new P<int>(this, "Id");
        _NameProperty = new P<string>(this, "Name");
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    /// <summary>
    /// Adds the two entries after whatever the base class adds, Id first and then Name.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false)
        );
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false)
        );
    }
}
