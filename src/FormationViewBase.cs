/*
 * Connects a Unity view to a FormationViewModel in the same three stages as the spine view.
 * Serialized fields seed eleven view-model properties in InitializeViewModel, and Bind subscribes
 * to Description, Price and Selected when their _Bind flags are set. Three Execute methods push
 * UpgradeFormation, SelectFormation and LoadFormation commands. There are no collections and no
 * command-executed hooks, so every reaction to the model comes through the three empty change
 * hooks.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Kernel;
using System.ComponentModel;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;

public class FormationViewBase : ViewBase  {
    
    /// <summary>
    /// These hidden serialized fields are copied one-to-one onto the model's properties of the same
    /// name in InitializeViewModel.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _MaxLevel;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _Id;
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public bool _Selected;
    
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public FormationType _Type;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _Price;
    
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public int _Level;
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _NumFront;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public float _ValueFront;
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _NumBack;
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public float _ValueBack;
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public string _Name;
    
    /// <summary>
    /// The OnlyWhenChanged flags are passed as the last argument of the matching BindProperty call
    /// in Bind. FormerlySerializedAs maps data stored under the named field onto each flag.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_DescriptiononlyWhenChanged")]
    [UFGroup("Description")]
    protected bool _DescriptionOnlyWhenChanged;
    
    [UFGroup("Price")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_PriceonlyWhenChanged")]
    protected bool _PriceOnlyWhenChanged;
    
    [UFGroup("Selected")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_SelectedonlyWhenChanged")]
    protected bool _SelectedOnlyWhenChanged;
    
    /// <summary>
    /// The _Bind flags all start true; turning one off in the inspector removes only that
    /// property's subscription.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("Description")]
    public bool _BindDescription = true;
    
    [UFToggleGroup("Price")]
    [HideInInspector]
    public bool _BindPrice = true;
    
    [UFToggleGroup("Selected")]
    [HideInInspector]
    public bool _BindSelected = true;
    #region Properties
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(FormationViewModel);
        }
    }
    
    /// <summary>
    /// Re-casts ViewModelObject on each read. It returns null when no model is held, and the cast
    /// throws if the held model is not a FormationViewModel.
    /// </summary>
    public FormationViewModel Formation {
        get {
            return ((FormationViewModel)(ViewModelObject));
        }
    }
    #endregion
    
    /// <summary>
    /// Copies eleven fields after the base initialization. Description is bound in Bind but not
    /// seeded here, so it keeps whatever the model already holds.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var asFormation = ((FormationViewModel)(model));
        asFormation.MaxLevel = this._MaxLevel;
        asFormation.Id = this._Id;
        asFormation.Selected = this._Selected;
        asFormation.Type = this._Type;
        asFormation.Price = this._Price;
        asFormation.Level = this._Level;
        asFormation.NumFront = this._NumFront;
        asFormation.ValueFront = this._ValueFront;
        asFormation.NumBack = this._NumBack;
        asFormation.ValueBack = this._ValueBack;
        asFormation.Name = this._Name;
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindDescription) {
            ViewBindings.BindProperty<string>(this, Formation.DescriptionProperty, DescriptionChanged, _DescriptionOnlyWhenChanged);
        }
        if (_BindPrice) {
            ViewBindings.BindProperty<int>(this, Formation.PriceProperty, PriceChanged, _PriceOnlyWhenChanged);
        }
        if (_BindSelected) {
            ViewBindings.BindProperty<bool>(this, Formation.SelectedProperty, SelectedChanged, _SelectedOnlyWhenChanged);
        }
    }
    
    public virtual void DescriptionChanged(string arg1) {
    }
    
    public virtual void PriceChanged(int arg1) {
    }
    
    public virtual void SelectedChanged(bool arg1) {
    }
    
    /// <summary>
    /// Each Execute method sets Sender to the current model before OnNext, so whatever handles the
    /// command can tell which formation issued it.
    /// </summary>
    public virtual void ExecuteUpgradeFormation() {
        Formation.UpgradeFormation.OnNext(new UpgradeFormationCommand() {
            Sender = this.Formation,
        });
    }
    
    public virtual void ExecuteSelectFormation() {
        Formation.SelectFormation.OnNext(new SelectFormationCommand() {
            Sender = this.Formation,
        });
    }
    
    public virtual void ExecuteLoadFormation() {
        Formation.LoadFormation.OnNext(new LoadFormationCommand() {
            Sender = this.Formation,
        });
    }
}
