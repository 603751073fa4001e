/*
 * Base view for the equipment strengthen screen that links StrengThenEquipViewModel's two commands
 * to overridable handlers. Bind subscribes ShowAnimExecuted and StartAnimExecuted to the view
 * model's command streams when their toggle is on. The Execute methods push new commands, tagged
 * with the view model as sender, into those same streams. Subclasses override the empty handlers.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using System;
using UniRx;
using uFrame.Attributes;
#pragma warning disable CS0067
#pragma warning disable CS0169
#pragma warning disable CS0649
#pragma warning disable CS1591

public class StrengThenEquipViewBase : uFrame.MVVM.Views.ViewBase
{
    
    /// <summary>
    /// When cleared in serialized data, Bind skips this command's subscription and ShowAnimExecuted
    /// never runs.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowAnim")]
    public bool _BindShowAnim = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("StartAnim")]
    public bool _BindStartAnim = true;


    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    public override System.Type ViewModelType {
        get {
            return typeof(StrengThenEquipViewModel);
        }
    }
    
    public StrengThenEquipViewModel StrengThenEquip
    {
        get
        {
            // Hard cast: it throws if the bound view model is of another type and returns null
            // when none is bound.
            return ((StrengThenEquipViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
        if ((_BindShowAnim == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<ShowAnimCommand>(this, StrengThenEquip.ShowAnim, ShowAnimExecuted);
        }
        if ((_BindStartAnim == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<StartAnimCommand>(this, StrengThenEquip.StartAnim, StartAnimExecuted);
        }
    }
    
    public virtual void ShowAnimExecuted(ShowAnimCommand command)
    {
    }
    
    public virtual void StartAnimExecuted(StartAnimCommand command)
    {
    }

    public virtual void ExecuteShowAnim()
    {
        StrengThenEquip.ShowAnim.OnNext(new ShowAnimCommand() { Sender = StrengThenEquip});
    }

    public virtual void ExecuteStartAnim()
    {
        StrengThenEquip.StartAnim.OnNext(new StartAnimCommand() { Sender = StrengThenEquip});
    }
}
