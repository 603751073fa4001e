/*
 * Binds a list header's Name to a Unity Text component and reports Id and Name changes to
 * overridable callbacks. Inspector values for Id and Name are copied into the view model at
 * initialization. Bind then attaches each binding whose toggle is true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using uFrame.MVVM.Bindings;

public class ListViewHeaderViewBase : uFrame.MVVM.Views.ViewBase {
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    public int _Id;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    public string _Name;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("Name")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_Nameinput")]
    protected UnityEngine.UI.Text _NameInput;
    
    /// <summary>
    /// Both OnlyWhenChanged flags are forwarded to BindProperty as its last argument. They are
    /// false unless set in the inspector.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_IdonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("Id")]
    protected bool _IdOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFGroup("Name")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_NameonlyWhenChanged")]
    protected bool _NameOnlyWhenChanged;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Name")]
    public bool _BindName = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Id")]
    public bool _BindId = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ListViewHeaderViewModel);
        }
    }
    
    public ListViewHeaderViewModel ListViewHeader {
        get {
            return (ListViewHeaderViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // Throws InvalidCastException if the model is not a ListViewHeaderViewModel. The copies
        // run after base.InitializeViewModel.
        var typedViewModel = ((ListViewHeaderViewModel)(model));
        typedViewModel.Id = _Id;
        typedViewModel.Name = _Name;
    }
    
    /// <summary>
    /// _BindName gates two bindings on NameProperty: the Text component first, then the NameChanged
    /// callback, so clearing it removes both. Id has no component and is seen only through
    /// IdChanged.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindName) {
            this.BindTextToProperty(this._NameInput, this.ListViewHeader.NameProperty);
        }
        if (this._BindId) {
            this.BindProperty<int>(this.ListViewHeader.IdProperty, this.IdChanged, this._IdOnlyWhenChanged);
        }
        if (this._BindName) {
            this.BindProperty<string>(this.ListViewHeader.NameProperty, this.NameChanged, this._NameOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Both callbacks are empty; subclasses override them to react to new values.
    /// </summary>
    public virtual void IdChanged(int arg1) {
    }
    
    public virtual void NameChanged(string arg1) {
    }
}
