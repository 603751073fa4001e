/*
 * Holds a loading popup's text and a double progress value as P<T> objects for uFrame MVVM
 * binding. Bind must run first, because it creates both objects; until then the LoadingText and
 * Percent accessors dereference null fields.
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

public class LoadingCommonPopupViewModelBase : ViewModel
{
    private P<string> _LoadingTextProperty;
    private P<double> _PercentProperty;
    public LoadingCommonPopupViewModelBase(string id) : base(id) { }
    public virtual P<string> LoadingTextProperty
    {
        get { return _LoadingTextProperty; }
        set { _LoadingTextProperty = value; }
    }
    public virtual P<double> PercentProperty
    {
        get { return _PercentProperty; }
        set { _PercentProperty = value; }
    }
    public virtual string LoadingText
    {
        get { return LoadingTextProperty.Value; }
        set { LoadingTextProperty.Value = value; }
    }
    /// <summary>
    /// Percent is stored as given: nothing here clamps it or enforces any range.
    /// </summary>
    public virtual double Percent
    {
        get { return PercentProperty.Value; }
        set { PercentProperty.Value = value; }
    }
    public override void Bind()
    {
        base.Bind();
        _LoadingTextProperty = new P<string>(this, "LoadingText");
        _PercentProperty = new P<double>(this, "Percent");
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    /// <summary>
    /// Registers LoadingText and then Percent after the base class's entries. It reads the fields
    /// that Bind sets, so it assumes Bind has already run.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_LoadingTextProperty, false, false, false, false)
        );
        list.Add(new ViewModelPropertyInfo(_PercentProperty, false, false, false, false)
        );
    }
}
