/*
 * Backs a confirm popup that shows two icons and a cost and offers yes and no. InitializeViewModel
 * copies the serialized inspector values (yes callback, both icons, cost) onto the view model.
 * Bind then routes each of the three properties to its empty Changed hook, unless that property's
 * _Bind toggle is off. ExecuteYes and ExecuteNo push commands into the view model's signals. Every
 * member that reads GuildConfirmIconPopup relies on the bound view model being a
 * GuildConfirmIconPopupViewModel.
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

public class GuildConfirmIconPopupViewBase : ViewBase
{
    /// <summary>
    /// Unity serializes this field because it is public, even without SerializeField. It defaults
    /// to true, so Icon1 is bound unless the scene data turns it off.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("Icon1")]
    public bool _BindIcon1 = true;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public System.Action _OnYesAction;
    
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public long _Icon2;
    
    /// <summary>
    /// Passed to BindProperty as the third argument for Icon1. FormerlySerializedAs lets values
    /// saved under the old lowercase name still load into this field.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("Icon1")]
    [FormerlySerializedAs("_Icon1onlyWhenChanged")]
    protected bool _Icon1OnlyWhenChanged;
    
    [UFGroup("Cost")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_CostonlyWhenChanged")]
    protected bool _CostOnlyWhenChanged;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public long _Icon1;
    
    [HideInInspector]
    [UFToggleGroup("Cost")]
    public bool _BindCost = true;
    
    [UFGroup("Icon2")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_Icon2onlyWhenChanged")]
    protected bool _Icon2OnlyWhenChanged;
    
    [HideInInspector]
    [UFToggleGroup("Icon2")]
    public bool _BindIcon2 = true;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Cost;
    
    public GuildConfirmIconPopupViewBase ()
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
            return typeof(GuildConfirmIconPopupViewModel);
        }
    }
    
    public GuildConfirmIconPopupViewModel GuildConfirmIconPopup
    {
        get
        {
            // This is a direct cast: a view model of another type throws InvalidCastException.
            // With no view model the result is null, and the member access in Bind or the Execute
            // methods then throws.
            return (GuildConfirmIconPopupViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        // Runs before binding and copies inspector values onto the view model. With untouched
        // fields, both icons and Cost start at 0 and OnYesAction at null.
        var casted = (GuildConfirmIconPopupViewModel)model;
        casted.OnYesAction = _OnYesAction;
        casted.Icon2 = _Icon2;
        casted.Icon1 = _Icon1;
        casted.Cost = _Cost;
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindIcon1)
        {
            this.BindProperty(this.GuildConfirmIconPopup.Icon1Property, Icon1Changed, this._Icon1OnlyWhenChanged);
        }
        if (_BindCost)
        {
            this.BindProperty(this.GuildConfirmIconPopup.CostProperty, CostChanged, this._CostOnlyWhenChanged);
        }
        if (_BindIcon2)
        {
            this.BindProperty(this.GuildConfirmIconPopup.Icon2Property, Icon2Changed, this._Icon2OnlyWhenChanged);
        }
    }
    
    public virtual void Icon1Changed(long arg1)
    {
    }
    
    /// <summary>
    /// Empty hook. Bind routes Cost changes here when _BindCost is true, and a subclass overrides
    /// it to react.
    /// </summary>
    public virtual void CostChanged(int arg1)
    {
    }
    
    public virtual void Icon2Changed(long arg1)
    {
    }
    
    public virtual void ExecuteNo()
    {
        // Sender is set to this view's view model, so a handler of the No signal can see which
        // popup raised the command.
        this.GuildConfirmIconPopup.No.OnNext(new NoCommand {Sender = this.GuildConfirmIconPopup});
    }
    
    public virtual void ExecuteYes()
    {
        this.GuildConfirmIconPopup.Yes.OnNext(new YesCommand {Sender = this.GuildConfirmIconPopup});
    }
}
