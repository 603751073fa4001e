/*
 * Shows the Equips collection of a GachaNewMultiEquipAnimViewModel as child views. Bind hands the
 * collection to BindToViewCollection together with a factory, add and remove callbacks, a parent
 * transform and an ordering flag; the callbacks can be overridden and the transform and flag are
 * set in data. Three Execute methods push initialize, show-done and load-done commands into the
 * model, with the model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using uFrame.IOC;
public class GachaNewMultiEquipAnimViewBase : ViewBase {
    
    #region Fields
    /// <summary>
    /// The parent transform and viewFirst flag go unchanged into BindToViewCollection;
    /// FormerlySerializedAs loads data saved under the lowercase names.
    /// </summary>
    [FormerlySerializedAs("_Equipsparent")]
    [HideInInspector()]
    [SerializeField]
    [UFGroup("Equips")]
    protected Transform _EquipsParent;
    [UFGroup("Equips")]
    [HideInInspector()]
    [SerializeField]
    [FormerlySerializedAs("_EquipsviewFirst")]
    protected bool _EquipsViewFirst;
    #endregion

    #region Availables Properties and Triggers
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    
    
    // Start IProvideBindings Implementation
    
    public override Type ViewModelType {
        get {
            return typeof(GachaNewMultiEquipAnimViewModel);
        }
    }
    
    public GachaNewMultiEquipAnimViewModel GachaNewMultiEquipAnim {
        get {
            return ((GachaNewMultiEquipAnimViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    // Start IBindableView Implementation
    public override void Bind() {
        base.Bind();
        if (_BindEquips) {
            // Only the Equips collection is bound here; with _BindEquips off, this method sets up
            // no child views at all.
            this.BindToViewCollection(this.GachaNewMultiEquipAnim.Equips, this.EquipsCreateView, this.EquipsAdded, this.EquipsRemoved, _EquipsParent, _EquipsViewFirst);
        }
    }
    #endregion

    #region Commands
    
    // Start ICommandBinder Implementation
    [HideInInspector()]
    [UFToggleGroup("Equips")]
    public bool _BindEquips = true;
    /// <summary>
    /// The default factory builds each item's view with InstantiateView; override it to pick a
    /// different view per item view model.
    /// </summary>
    public virtual ViewBase EquipsCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }
    
    public virtual void EquipsAdded(ViewBase view) {
    }
    
    public virtual void EquipsRemoved(ViewBase view) {
    }
    
    /// <summary>
    /// Like the other two Execute methods, this creates a new command on each call and sends it
    /// through OnNext with Sender set to the model.
    /// </summary>
    public virtual void ExecuteInitializeNewMultiEquip() {
        this.GachaNewMultiEquipAnim.InitializeNewMultiEquip.OnNext(new InitializeNewMultiEquipCommand() {
            Sender = this.GachaNewMultiEquipAnim});
    }
    
    public virtual void ExecuteShowNewMultiEquipDone() {
        this.GachaNewMultiEquipAnim.ShowNewMultiEquipDone.OnNext(new ShowNewMultiEquipDoneCommand() {
            Sender = this.GachaNewMultiEquipAnim});
    }
    
    public virtual void ExecuteLoadNewMultiEquipDone() {
        this.GachaNewMultiEquipAnim.LoadNewMultiEquipDone.OnNext(new LoadNewMultiEquipDoneCommand() {
            Sender = this.GachaNewMultiEquipAnim});
    }
    #endregion
}
