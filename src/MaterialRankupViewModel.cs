/*
 * Holds the state of a material rank-up screen: a numeric count, a selected target material, the
 * source materials with their required counts, and the list of possible targets. It also has five
 * argument-less commands for changing the count, starting, reloading and resetting. Bind creates
 * every signal, property and collection, and each Execute method wraps a new command object and
 * pushes it through its signal. FillCommands and FillProperties report them all. The Execute
 * methods only emit commands; they do not change Number or SelectedTarget themselves.
 */
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using System.Collections.Generic;



public partial class MaterialRankupViewModelBase : ViewModel {
    private P<int> _NumberProperty;
    
    /// <summary>
    /// This holds one MaterialViewModel reference. Nothing in this class requires it to be a member
    /// of Targets.
    /// </summary>
    private P<MaterialViewModel> _SelectedTargetProperty;
    
    /// <summary>
    /// Entries pair a material with a required count, unlike Targets, whose items are
    /// MaterialViewModel.
    /// </summary>
    private ModelCollection<MaterialInRankViewModel> _FromMaterials;
    
    private ModelCollection<MaterialViewModel> _Targets;
    
    private Signal<DecreaseNumberTargetCommand> _DecreaseNumberTarget;
    
    private Signal<StartRankupMaterialCommand> _StartRankupMaterial;
    
    private Signal<ReloadMaterialRankupCommand> _ReloadMaterialRankup;
    
    private Signal<IncreaseNumberTargetCommand> _IncreaseNumberTarget;
    
    private Signal<ResetRankupMaterialCommand> _ResetRankupMaterial;
    
    public MaterialRankupViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<int> NumberProperty {
        get {
            return _NumberProperty;
        }
        set {
            _NumberProperty = value;
        }
    }
    
    public virtual P<MaterialViewModel> SelectedTargetProperty {
        get {
            return _SelectedTargetProperty;
        }
        set {
            _SelectedTargetProperty = value;
        }
    }
    
    public virtual int Number {
        get {
            return NumberProperty.Value;
        }
        set {
            // No clamping happens here. Increase and Decrease only send commands, so any bounds on
            // Number are not enforced in this class.
            NumberProperty.Value = value;
        }
    }
    
    public virtual MaterialViewModel SelectedTarget {
        get {
            return SelectedTargetProperty.Value;
        }
        set {
            SelectedTargetProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<MaterialInRankViewModel> FromMaterials {
        get {
            return _FromMaterials;
        }
        set {
            _FromMaterials = value;
        }
    }
    
    public virtual ModelCollection<MaterialViewModel> Targets {
        get {
            return _Targets;
        }
        set {
            _Targets = value;
        }
    }
    
    public virtual Signal<DecreaseNumberTargetCommand> DecreaseNumberTarget {
        get {
            return _DecreaseNumberTarget;
        }
        set {
            _DecreaseNumberTarget = value;
        }
    }
    
    public virtual Signal<StartRankupMaterialCommand> StartRankupMaterial {
        get {
            return _StartRankupMaterial;
        }
        set {
            _StartRankupMaterial = value;
        }
    }
    
    public virtual Signal<ReloadMaterialRankupCommand> ReloadMaterialRankup {
        get {
            return _ReloadMaterialRankup;
        }
        set {
            _ReloadMaterialRankup = value;
        }
    }
    
    public virtual Signal<IncreaseNumberTargetCommand> IncreaseNumberTarget {
        get {
            return _IncreaseNumberTarget;
        }
        set {
            _IncreaseNumberTarget = value;
        }
    }
    
    public virtual Signal<ResetRankupMaterialCommand> ResetRankupMaterial {
        get {
            return _ResetRankupMaterial;
        }
        set {
            _ResetRankupMaterial = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Signals are assigned through the virtual setters before the properties are created. Both
        // groups exist once Bind returns, and every Execute method below depends on them.
        DecreaseNumberTarget = new Signal<DecreaseNumberTargetCommand>(this);
        StartRankupMaterial = new Signal<StartRankupMaterialCommand>(this);
        ReloadMaterialRankup = new Signal<ReloadMaterialRankupCommand>(this);
        IncreaseNumberTarget = new Signal<IncreaseNumberTargetCommand>(this);
        ResetRankupMaterial = new Signal<ResetRankupMaterialCommand>(this);
        _NumberProperty = new P<int>(this, "Number");
        _SelectedTargetProperty = new P<MaterialViewModel>(this, "SelectedTarget");
        _FromMaterials = new ModelCollection<MaterialInRankViewModel>(this, "FromMaterials");
        _Targets = new ModelCollection<MaterialViewModel>(this, "Targets");
    }
    
    /// <summary>
    /// Sends a fresh DecreaseNumberTargetCommand without touching Number. It throws
    /// NullReferenceException if called before Bind.
    /// </summary>
    public virtual void ExecuteDecreaseNumberTarget() {
        this.DecreaseNumberTarget.OnNext(new DecreaseNumberTargetCommand());
    }
    
    /// <summary>
    /// Like the other Execute methods, this allocates a new command on each call, so every call
    /// emits a distinct object.
    /// </summary>
    public virtual void ExecuteStartRankupMaterial() {
        this.StartRankupMaterial.OnNext(new StartRankupMaterialCommand());
    }
    
    public virtual void ExecuteReloadMaterialRankup() {
        this.ReloadMaterialRankup.OnNext(new ReloadMaterialRankupCommand());
    }
    
    public virtual void ExecuteIncreaseNumberTarget() {
        this.IncreaseNumberTarget.OnNext(new IncreaseNumberTargetCommand());
    }
    
    /// <summary>
    /// Reset carries no data either; FillCommands declares its parameter type as void.
    /// </summary>
    public virtual void ExecuteResetRankupMaterial() {
        this.ResetRankupMaterial.OnNext(new ResetRankupMaterialCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // The command names are plain strings matching the property names. Renaming a property
        // without updating its string leaves the old name reported.
        list.Add(new ViewModelCommandInfo("DecreaseNumberTarget", DecreaseNumberTarget) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("StartRankupMaterial", StartRankupMaterial) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ReloadMaterialRankup", ReloadMaterialRankup) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("IncreaseNumberTarget", IncreaseNumberTarget) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ResetRankupMaterial", ResetRankupMaterial) { ParameterType = typeof(void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_NumberProperty, false, false, false, false));
        // Unlike Number, this single MaterialViewModel reference sets the first flag, the same one
        // set for the two collections below.
        list.Add(new ViewModelPropertyInfo(_SelectedTargetProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_FromMaterials, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_Targets, true, true, false, false));
    }
}

public partial class MaterialRankupViewModel : MaterialRankupViewModelBase
{
    
    public MaterialRankupViewModel(string id) : 
            base(id) {
    }
}
