/*
 * Unity view base for a member-rank entry that copies its serialized _Info into a
 * CastleRushMemberRankViewModel and can send a go-home command back to it. InitializeViewModel
 * writes _Info onto the model. Bind then, if _BindInfo is set, subscribes the overridable
 * InfoChanged hook to the model's InfoProperty, with _InfoOnlyWhenChanged passed to the binding.
 * ExecuteGoHome is the only way this view talks back to the model.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine.Serialization;

public class CastleRushMemberRankViewBase : ViewBase
{
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public CastleRushMemberRankInfo _Info;
    
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_InfoonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("Info")]
    protected bool _InfoOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Info")]
    [UnityEngine.HideInInspector]
    public bool _BindInfo = true;

    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType
    {
        get
        {
            return typeof(CastleRushMemberRankViewModel);
        }
    }
    
    public CastleRushMemberRankViewModel CastleRushMemberRank
    {
        get
        {
            // The cast throws for a view model of another type and returns null when none is
            // attached.
            return ((CastleRushMemberRankViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var vm = ((CastleRushMemberRankViewModel)(model));
        // The serialized value overwrites the model's Info after the base initialization.
        vm.Info = this._Info;
    }
    
    public override void Bind()
    {
        base.Bind();
        // Bind fields to controls
        if ((this._BindInfo == true))
        {
            // Binding to property. 
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<CastleRushMemberRankInfo>(this, this.CastleRushMemberRank.InfoProperty, this.InfoChanged, this._InfoOnlyWhenChanged);
        }
    }
    
    public virtual void InfoChanged(CastleRushMemberRankInfo arg1)
    {
    }
    
    public virtual void ExecuteGoHome()
    {
        ((CastleRushMemberRankViewModel)(this.ViewModelObject)).GoHome.OnNext(new GoHomeCommand()
        {
            Sender = ((CastleRushMemberRankViewModel)(this.ViewModelObject)),
        });
    }
}
