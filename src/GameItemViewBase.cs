/*
 * Base view for a GameItemViewModel that seeds four model values from serialized inspector fields
 * and passes later changes to overridable hooks. InitializeViewModel copies Icon, Type,
 * Description and Name after the base runs. Bind then attaches one property binding per value,
 * each switched by its _Bind toggle and given its matching OnlyWhenChanged flag. The four Changed
 * hooks are empty here, so subclasses supply the display logic.
 */
using System;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#region Framework

using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;
using UnityEngine.Serialization;

#endregion


public class GameItemViewBase : ViewBase {
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public long _Icon;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public GameItemType _Type;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public string _Description;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public string _Name;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Icon")]
    [FormerlySerializedAs("_IcononlyWhenChanged")]
    protected bool _IconOnlyWhenChanged = false;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Type")]
    [FormerlySerializedAs("_TypeonlyWhenChanged")]
    protected bool _TypeOnlyWhenChanged = false;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Description")]
    [FormerlySerializedAs("_DescriptiononlyWhenChanged")]
    protected bool _DescriptionOnlyWhenChanged = false;
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Name")]
    [FormerlySerializedAs("_NameonlyWhenChanged")]
    protected bool _NameOnlyWhenChanged = false;
    
    [UFToggleGroup("Icon")]
    [HideInInspector()]
    public bool _BindIcon = true;
    
    [UFToggleGroup("Type")]
    [HideInInspector()]
    public bool _BindType = true;
    
    [UFToggleGroup("Description")]
    [HideInInspector()]
    public bool _BindDescription = true;
    
    [UFToggleGroup("Name")]
    [HideInInspector()]
    public bool _BindName = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(GameItemViewModel);
        }
    }
    
    public GameItemViewModel GameItem {
        get {
            return ((GameItemViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // Overwrites all four of the model's values with the serialized ones, including a null or
        // empty Description or Name.
        var casted = (GameItemViewModel)model;
        casted.Icon = _Icon;
        casted.Type = _Type;
        casted.Description = _Description;
        casted.Name = _Name;
    }
    
    public override void Bind() {
        base.Bind();
        // Each binding names its value type explicitly: Icon is observed as long, Type as
        // GameItemType, and Description and Name as string.
        if (_BindIcon) { ViewBindings.BindProperty<long>(this, GameItem.IconProperty, IconChanged, _IconOnlyWhenChanged); }
        if (_BindType) { ViewBindings.BindProperty<GameItemType>(this, GameItem.TypeProperty, TypeChanged, _TypeOnlyWhenChanged); }
        if (_BindDescription) { ViewBindings.BindProperty<string>(this, GameItem.DescriptionProperty, DescriptionChanged, _DescriptionOnlyWhenChanged); }
        if (_BindName) { ViewBindings.BindProperty<string>(this, GameItem.NameProperty, NameChanged, _NameOnlyWhenChanged); }
    }
    
    public virtual void IconChanged(long arg1) {
    }
    
    public virtual void TypeChanged(GameItemType arg1) {
    }
    
    public virtual void DescriptionChanged(string arg1) {
    }
    
    public virtual void NameChanged(string arg1) {
    }
}
