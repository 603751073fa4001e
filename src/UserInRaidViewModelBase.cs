/*
 * View model base for a user's state inside a raid. It holds an attacker id, the RaidStage, a
 * collection of RaidDamage records and one setup command signal. All of these are created in Bind
 * and reported to the framework through FillCommands and FillProperties, so using them before Bind
 * returns or dereferences null.
 */
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
#pragma warning disable 67
#pragma warning disable 219
public class UserInRaidViewModelBase : ViewModel {
    
    private P<long> _AttackerIdProperty;
    
    private P<RaidStage> _RaidProperty;
    
    /// <summary>
    /// Collection of damage entries, named Dams when it is created in Bind. Unlike the other
    /// members it has no Value wrapper, so callers edit the collection itself.
    /// </summary>
    private ModelCollection<RaidDamage> _Dams;
    
    private Signal<SetupUserInRaidCommand> _SetupUserInRaid;
    
    public UserInRaidViewModelBase (string id) : 
            base(id) {
    }
    
    public virtual P<long> AttackerIdProperty {
        get {
            return _AttackerIdProperty;
        }
        set {
            _AttackerIdProperty = value;
        }
    }
    
    public virtual P<RaidStage> RaidProperty {
        get {
            return _RaidProperty;
        }
        set {
            _RaidProperty = value;
        }
    }
    
    /// <summary>
    /// Passes through AttackerIdProperty.Value, so it throws NullReferenceException if Bind has not
    /// yet created the observable.
    /// </summary>
    public virtual long AttackerId {
        get {
            return AttackerIdProperty.Value;
        }
        set {
            AttackerIdProperty.Value = value;
        }
    }
    
    public virtual RaidStage Raid {
        get {
            return RaidProperty.Value;
        }
        set {
            RaidProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<RaidDamage> Dams {
        get {
            return _Dams;
        }
        set {
            _Dams = value;
        }
    }
    
    public virtual Signal<SetupUserInRaidCommand> SetupUserInRaid {
        get {
            return _SetupUserInRaid;
        }
        set {
            _SetupUserInRaid = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.SetupUserInRaid = new Signal<SetupUserInRaidCommand>(this);
        this._AttackerIdProperty = new P<long>(this, "AttackerId");
        this._RaidProperty = new P<RaidStage>(this, "Raid");
        this._Dams = new ModelCollection<RaidDamage>(this, "Dams");
    }
    
    public virtual void ExecuteSetupUserInRaid() {
        // Publishes with no Sender or Argument, so handlers receive only the bare command
        // instance.
        SetupUserInRaid.OnNext(new SetupUserInRaidCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("SetupUserInRaid", this.SetupUserInRaid) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_AttackerIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RaidProperty, false, false, false, false));
        // The collection entry differs from the two scalar entries only in its second flag, which
        // is true.
        list.Add(new ViewModelPropertyInfo(_Dams, false, true, false, false));
    }
}
/// <summary>
/// Concrete view model; it only forwards the id to the base constructor.
/// </summary>
public class UserInRaidViewModel : UserInRaidViewModelBase {
    
    public UserInRaidViewModel(string id) : 
            base(id) {
    }
}
