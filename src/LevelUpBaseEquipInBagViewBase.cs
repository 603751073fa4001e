/*
 * Gives an EquipView subclass typed access to its EquipViewModel, plus one method per command.
 * Each of these methods builds the command with the model as sender and pushes it into the model's
 * stream with OnNext. InitializeViewModel and Bind only defer to the base class and are left as
 * points for a subclass to extend.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Attributes;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM.Views;
public partial class LevelUpBaseEquipInBagViewBase : EquipView {
    /// <summary>
    /// This is a direct cast, so accessing it throws InvalidCastException when a model of another
    /// type is bound.
    /// </summary>
    public EquipViewModel Equip {
        get {
            return ((EquipViewModel)(this.ViewModelObject));
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }

    public override void Bind() {
        base.Bind();
    }

    public virtual void ExecuteShowEquip() {
        Equip.ShowEquip.OnNext(new ShowEquipCommand() {
            Sender = Equip
        });
    }

    public virtual void ExecuteOnEffect() {
        Equip.OnEffect.OnNext(new OnEffectCommand() {
            Sender = Equip
        });
    }

    public virtual void ExecuteLoadCompareEquip() {
        Equip.LoadCompareEquip.OnNext(new LoadCompareEquipCommand() {
            Sender = Equip
        });
    }

    public virtual void ExecuteDeSelectEquip() {
        Equip.DeSelectEquip.OnNext(new DeSelectEquipCommand() {
            Sender = Equip
        });
    }

    public virtual void ExecuteSelectEquip() {
        Equip.SelectEquip.OnNext(new SelectEquipCommand() {
            Sender = Equip
        });
    }

    public virtual void ExecuteLoadEquip() {
        Equip.LoadEquip.OnNext(new LoadEquipCommand() {
            Sender = Equip
        });
    }

    /// <summary>
    /// Sends ShowEquip with the flag as its Argument. The parameterless overload leaves Argument at
    /// its default.
    /// </summary>
    public virtual void ExecuteShowEquip(bool arg) {
        Equip.ShowEquip.OnNext(new ShowEquipCommand() {
            Sender = Equip, 
            Argument = arg
        });
    }
}
