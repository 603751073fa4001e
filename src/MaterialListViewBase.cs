/*
 * Base view for a MaterialListViewModel that mirrors the model's Tabs collection as child views
 * and can raise a reload command. Bind passes Tabs to BindToViewCollection, with TabsCreateView as
 * the factory, TabsAdded and TabsRemoved as callbacks, and the serialized parent and viewFirst
 * settings. ExecuteReloadMaterialList pushes a ReloadMaterialListCommand that carries the model as
 * Sender.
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


public class MaterialListViewBase : ViewBase {

    [FormerlySerializedAs("_Tabsparent")]
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Tabs")]
    protected Transform _TabsParent = null;

    [FormerlySerializedAs("_TabsviewFirst")]
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("Tabs")]
    protected bool _TabsViewFirst = false;
    
    [UFToggleGroup("Tabs")]
    [HideInInspector()]
    public bool _BindTabs = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(MaterialListViewModel);
        }
    }
    
    public MaterialListViewModel MaterialList {
        get {
            return ((MaterialListViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindTabs) { ViewBindings.BindToViewCollection(this, MaterialList.Tabs, TabsCreateView, TabsAdded, TabsRemoved, _TabsParent, _TabsViewFirst); }
    }
    
    /// <summary>
    /// Default factory that builds a view for each tab model through InstantiateView; override it
    /// to choose a different view.
    /// </summary>
    public virtual ViewBase TabsCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }
    
    public virtual void TabsAdded(ViewBase view) {
    }
    
    public virtual void TabsRemoved(ViewBase view) {
    }
    
    public virtual void ExecuteReloadMaterialList() {
        MaterialList.ReloadMaterialList.OnNext(new ReloadMaterialListCommand(){ Sender = MaterialList });
    }
}
