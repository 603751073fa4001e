/*
 * Unity view base for a guild-rank entry that pushes one serialized Info value into its
 * CastleRushGuildRankViewModel and listens for changes to it. InitializeViewModel copies _Info
 * onto the model. Bind then subscribes InfoChanged to the model's InfoProperty when _BindInfo is
 * set, passing _InfoOnlyWhenChanged through to the binding. InfoChanged does nothing here, so a
 * subclass overrides it to update the display.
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

public class CastleRushGuildRankViewBase : ViewBase
{
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public CastleRushGuildRankInfo _Info;
    
    [uFrame.MVVM.Attributes.UFGroup("Info")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_InfoonlyWhenChanged")]
    protected bool _InfoOnlyWhenChanged;
    
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Info")]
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
            return typeof(CastleRushGuildRankViewModel);
        }
    }
    
    public CastleRushGuildRankViewModel CastleRushGuildRank
    {
        get
        {
            // This is a direct cast: it throws if ViewModelObject holds another view model type,
            // and it yields null when no model is attached.
            return ((CastleRushGuildRankViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var vm = ((CastleRushGuildRankViewModel)(model));
        // The inspector value replaces whatever Info the model already held, and it is applied
        // only after base initialization has run.
        vm.Info = this._Info;
    }
    
    public override void Bind()
    {
        base.Bind();
        // Bind fields to controls
        if ((this._BindInfo == true))
        {
            // Binding to property. 
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<CastleRushGuildRankInfo>(this, this.CastleRushGuildRank.InfoProperty, this.InfoChanged, this._InfoOnlyWhenChanged);
        }
    }
    
    public virtual void InfoChanged(CastleRushGuildRankInfo arg1)
    {
    }
}
