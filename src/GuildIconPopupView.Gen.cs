/*
 * Backs an icon-picking popup bound to a GuildIconPopupViewModel. InitializeViewModel copies the
 * selected and current icons, an OK callback and the popup type, and resolves the GuildScreen view
 * into its view model. Bind attaches up to five bindings, each behind its own _Bind toggle: a
 * property hook for SelectedIcon, command hooks for UpdateCurrentIcon, UpdateUi and HidePopUp, and
 * a child-view collection for ListIcon. The Execute methods push commands into the view model's
 * signals. OnOk and OnCancel get no Executed hook here.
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

public class GuildIconPopupViewBase : ViewBase
{
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public long _SelectedIcon;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public ViewBase _GuildScreen;
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public long _CurrentIcon;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public System.Action _CallbackOk;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public IconPopupType _PopupType;
    
    [HideInInspector]
    [UFToggleGroup("SelectedIcon")]
    public bool _BindSelectedIcon = true;
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("SelectedIcon")]
    [FormerlySerializedAs("_SelectedIcononlyWhenChanged")]
    protected bool _SelectedIconOnlyWhenChanged;
    
    /// <summary>
    /// These toggles gate the command bindings in Bind. When one is false, its Executed hook is not
    /// attached, but the matching Execute method still pushes the command.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("UpdateCurrentIcon")]
    public bool _BindUpdateCurrentIcon = true;
    
    /// <summary>
    /// Parent transform for the views made for ListIcon entries. It is passed to
    /// BindToViewCollection together with _ListIconViewFirst.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    [UFGroup("ListIcon")]
    [FormerlySerializedAs("_ListIconparent")]
    protected Transform _ListIconParent;
    
    [HideInInspector]
    [UFToggleGroup("ListIcon")]
    public bool _BindListIcon = true;
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("ListIcon")]
    [FormerlySerializedAs("_ListIconviewFirst")]
    protected bool _ListIconViewFirst;
    
    [HideInInspector]
    [UFToggleGroup("UpdateUi")]
    public bool _BindUpdateUi = true;
    
    [HideInInspector]
    [UFToggleGroup("HidePopUp")]
    public bool _BindHidePopUp = true;
    
    public GuildIconPopupViewBase ()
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
            return typeof(GuildIconPopupViewModel);
        }
    }
    
    public GuildIconPopupViewModel GuildIconPopup
    {
        get
        {
            return (GuildIconPopupViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var casted = (GuildIconPopupViewModel)model;
        casted.SelectedIcon = _SelectedIcon;
        // No serialized view gives null. 'as' also yields null, rather than throwing, for a
        // fetched view model of another type.
        casted.GuildScreen = _GuildScreen == null ? null :  ViewService.FetchViewModel(_GuildScreen) as GuildScreenViewModel;
        casted.CurrentIcon = _CurrentIcon;
        casted.CallbackOk = _CallbackOk;
        casted.PopupType = _PopupType;
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindSelectedIcon)
        {
            this.BindProperty(this.GuildIconPopup.SelectedIconProperty, SelectedIconChanged, this._SelectedIconOnlyWhenChanged);
        }
        if (_BindUpdateCurrentIcon)
        {
            // UpdateCurrentIconExecuted is tied to the same UpdateCurrentIcon signal that
            // ExecuteUpdateCurrentIcon pushes into.
            this.BindCommandExecuted(this.GuildIconPopup.UpdateCurrentIcon, UpdateCurrentIconExecuted);
        }
        if (_BindListIcon)
        {
            this.BindToViewCollection(this.GuildIconPopup.ListIcon, ListIconCreateView, ListIconAdded, ListIconRemoved, _ListIconParent, _ListIconViewFirst);
        }
        if (_BindUpdateUi)
        {
            this.BindCommandExecuted(this.GuildIconPopup.UpdateUi, UpdateUiExecuted);
        }
        if (_BindHidePopUp)
        {
            this.BindCommandExecuted(this.GuildIconPopup.HidePopUp, HidePopUpExecuted);
        }
    }
    
    public virtual void SelectedIconChanged(long arg1)
    {
    }
    
    public virtual void UpdateCurrentIconExecuted(UpdateCurrentIconCommand command)
    {
    }
    
    /// <summary>
    /// Called by the collection binding to make a view for each ListIcon item. The default just
    /// instantiates one for that view model.
    /// </summary>
    public virtual ViewBase ListIconCreateView(ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void ListIconAdded(ViewBase view)
    {
    }
    
    public virtual void ListIconRemoved(ViewBase view)
    {
    }
    
    public virtual void UpdateUiExecuted(UpdateUiCommand command)
    {
    }
    
    public virtual void HidePopUpExecuted(HidePopUpCommand command)
    {
    }
    
    public virtual void ExecuteHidePopUp()
    {
        // Sender is the view model. This is the same HidePopUp signal that Bind hooks to
        // HidePopUpExecuted when _BindHidePopUp is true.
        this.GuildIconPopup.HidePopUp.OnNext(new HidePopUpCommand {Sender = this.GuildIconPopup});
    }
    
    public virtual void ExecuteOnOk()
    {
        this.GuildIconPopup.OnOk.OnNext(new OnOkCommand {Sender = this.GuildIconPopup});
    }
    
    public virtual void ExecuteUpdateCurrentIcon()
    {
        this.GuildIconPopup.UpdateCurrentIcon.OnNext(new UpdateCurrentIconCommand {Sender = this.GuildIconPopup});
    }
    
    public virtual void ExecuteOnCancel()
    {
        this.GuildIconPopup.OnCancel.OnNext(new OnCancelCommand {Sender = this.GuildIconPopup});
    }
    
    public virtual void ExecuteUpdateUi()
    {
        this.GuildIconPopup.UpdateUi.OnNext(new UpdateUiCommand {Sender = this.GuildIconPopup});
    }
}
