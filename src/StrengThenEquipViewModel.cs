/*
 * Provides two parameterless signals, ShowAnim and StartAnim, and no observable properties. Bind
 * creates both signals and must run before ExecuteShowAnim or ExecuteStartAnim, each of which
 * sends a new command object to the subscribers. FillCommands registers both signals with uFrame
 * by name. The subclass adds only a constructor.
 */
using System.Collections.Generic;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StrengThenEquipViewModelBase : ViewModel {
    
    private Signal<ShowAnimCommand> _ShowAnim;
    
    private Signal<StartAnimCommand> _StartAnim;
    public StrengThenEquipViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual Signal<ShowAnimCommand> ShowAnim {
        get {
            return _ShowAnim;
        }
        set {
            _ShowAnim = value;
        }
    }
    
    public virtual Signal<StartAnimCommand> StartAnim {
        get {
            return _StartAnim;
        }
        set {
            _StartAnim = value;
        }
    }
    
    /// <summary>
    /// Both signal fields are null until this runs after base.Bind.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.ShowAnim = new Signal<ShowAnimCommand>(this);
        this.StartAnim = new Signal<StartAnimCommand>(this);
    }
    
    /// <summary>
    /// Each call creates a new ShowAnimCommand. Subscribers to ShowAnim receive one command per
    /// call.
    /// </summary>
    public virtual void ExecuteShowAnim() {
        this.ShowAnim.OnNext(new ShowAnimCommand());
    }
    
    public virtual void ExecuteStartAnim() {
        this.StartAnim.OnNext(new StartAnimCommand());
    }
    
    /// <summary>
    /// typeof(void) registers both commands as parameterless.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ShowAnim", this.ShowAnim) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("StartAnim", this.StartAnim) {
                    ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Adds nothing beyond the base entries, since this view model declares no properties.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}

public class StrengThenEquipViewModel : StrengThenEquipViewModelBase {
    public StrengThenEquipViewModel(string id) : 
            base(id) {
    }
}
