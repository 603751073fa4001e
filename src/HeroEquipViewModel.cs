/*
 * Wraps one UserHeroEquip value in an observable property for the uFrame MVVM framework. Bind()
 * creates the property, so the UserHeroEquip wrapper dereferences null if used before Bind() runs.
 * The view model declares no commands, so FillCommands adds nothing to the base list.
 */
#pragma warning disable 109
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

     
public class HeroEquipViewModelBase : ViewModel {
    
    private P<UserHeroEquip> _UserHeroEquipProperty;
    
    public HeroEquipViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<UserHeroEquip> UserHeroEquipProperty {
        get {
            return _UserHeroEquipProperty;
        }
        set {
            _UserHeroEquipProperty = value;
        }
    }
    
    public virtual UserHeroEquip UserHeroEquip {
        get {
            return this.UserHeroEquipProperty.Value;
        }
        set {
            this.UserHeroEquipProperty.Value = value;
        }
    }
    
    /// <summary>
    /// base.Bind() runs first; the name "UserHeroEquip" must stay equal to the wrapper's name, and
    /// FillProperties reports this same instance.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this._UserHeroEquipProperty = new P<UserHeroEquip>(this, "UserHeroEquip");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._UserHeroEquipProperty, false, false, false, false));
    }
}

public class HeroEquipViewModel : HeroEquipViewModelBase {
    
    public HeroEquipViewModel(string id) : 
            base(id) {
    }
}
