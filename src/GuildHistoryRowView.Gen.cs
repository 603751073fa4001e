/*
 * Backs one history row. InitializeViewModel copies the serialized GuildHistoryInfo into the view
 * model's Info. Bind routes later Info changes to the empty InfoChanged hook unless _BindInfo is
 * false. ExecuteGoHome pushes a GoHomeCommand whose Sender is the view model.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class GuildHistoryRowViewBase : ViewBase
{
    [UFToggleGroup("Info")]
    [HideInInspector]
    public bool _BindInfo = true;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public GuildHistoryInfo _Info;
    
    /// <summary>
    /// Passed to BindProperty along with Info. Values saved under the old lowercase name still load
    /// into it through FormerlySerializedAs.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_InfoonlyWhenChanged")]
    [UFGroup("Info")]
    protected bool _InfoOnlyWhenChanged;
    
    public GuildHistoryRowViewBase ()
    {
    }
    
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
            return typeof(GuildHistoryRowViewModel);
        }
    }
    
    public GuildHistoryRowViewModel GuildHistoryRow
    {
        get
        {
            return (GuildHistoryRowViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var casted = (GuildHistoryRowViewModel)model;
        // Info is the only value this view copies from its serialized fields into the view model.
        casted.Info = _Info;
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindInfo)
        {
            this.BindProperty(this.GuildHistoryRow.InfoProperty, InfoChanged, this._InfoOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hook. A subclass overrides it to react to each Info change that Bind delivers.
    /// </summary>
    public virtual void InfoChanged(GuildHistoryInfo arg1)
    {
    }

    public virtual void ExecuteGoHome()
    {
        this.GuildHistoryRow.GoHome.OnNext(new GoHomeCommand {Sender = this.GuildHistoryRow});
    }
}
