/*
 * Holds the two damage totals shown after a raid battle as observable integer properties,
 * registered with the MVVM framework. The P<int> wrappers are created only in Bind, so Bind must
 * run before TotalDam or Dam is read or written. FillProperties then reports both wrappers.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.IOC;

public class RaidBattleResultViewModelBase : ViewModel {
    /// <summary>
    /// Both wrappers stay null until Bind assigns them.
    /// </summary>
    private P<int> _TotalDamProperty;
    private P<int> _DamProperty;
    
    public RaidBattleResultViewModelBase(string id) : base(id) {
    }
    
    public virtual P<int> TotalDamProperty {
        get { return _TotalDamProperty; }
        set { _TotalDamProperty = value; }
    }
    
    public virtual P<int> DamProperty {
        get { return _DamProperty; }
        set { _DamProperty = value; }
    }

    /// <summary>
    /// Reads through TotalDamProperty, so before Bind this throws a NullReferenceException instead
    /// of returning 0.
    /// </summary>
    public virtual int TotalDam {
        get { return TotalDamProperty.Value; }
        set { TotalDamProperty.Value = value; } 
    }

    public virtual int Dam {
        get { return DamProperty.Value; }
        set { DamProperty.Value = value; } 
    }


    public override void Bind() {
        base.Bind();
        // The string passed in is the property name the framework uses; it matches the public
        // accessor, "TotalDam".
        _TotalDamProperty = new P<int>(this,"TotalDam");
        _DamProperty = new P<int>(this,"Dam");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        
        // Reads the backing fields directly, so entries added before Bind would carry null.
        list.Add(new ViewModelPropertyInfo(_TotalDamProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DamProperty, false, false, false, false));
    }
}

public class RaidBattleResultViewModel : RaidBattleResultViewModelBase {
    public RaidBattleResultViewModel(string id) : base(id) {
    }
}
