/*
 * Wraps one MasterSkillBase value in an observable property for the uFrame MVVM framework. Bind()
 * creates the property, so reading or writing MasterSkill before Bind() dereferences null. No
 * commands are declared, so FillCommands contributes only the base entries.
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

     
public class HeroSkillIconViewModelBase : ViewModel {
    
    private P<MasterSkillBase> _MasterSkillProperty;
    
    public HeroSkillIconViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<MasterSkillBase> MasterSkillProperty {
        get {
            return _MasterSkillProperty;
        }
        set {
            _MasterSkillProperty = value;
        }
    }
    
    public virtual MasterSkillBase MasterSkill {
        get {
            return this.MasterSkillProperty.Value;
        }
        set {
            this.MasterSkillProperty.Value = value;
        }
    }
    
    /// <summary>
    /// base.Bind() runs first; the name "MasterSkill" matches the wrapper, and FillProperties lists
    /// this same instance with every flag false.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this._MasterSkillProperty = new P<MasterSkillBase>(this, "MasterSkill");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._MasterSkillProperty, false, false, false, false));
    }
}

public class HeroSkillIconViewModel : HeroSkillIconViewModelBase {
    
    public HeroSkillIconViewModel(string id) : 
            base(id) {
    }
}
