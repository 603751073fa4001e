/*
 * Wraps a single MasterEquip for a small item. Bind creates the wrapper named "Equip", the Equip
 * accessor reads and writes its Value, and FillProperties registers it with every flag false. No
 * commands are added beyond the base ones.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class MasterEquipMiniViewModelBase : ViewModel {
    private P<MasterEquip> _EquipProperty;
    
    public MasterEquipMiniViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<MasterEquip> EquipProperty {
        get {
            return _EquipProperty;
        }
        set {
            _EquipProperty = value;
        }
    }
    
    public virtual MasterEquip Equip {
        get {
            return EquipProperty.Value;
        }
        set {
            EquipProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Equip throws NullReferenceException if used before Bind assigns the wrapper, and calling
    /// Bind again replaces it with a new one.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this._EquipProperty = new P<MasterEquip>(this, "Equip");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._EquipProperty, false, false, false, false));
    }
}
