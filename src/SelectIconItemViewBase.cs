/*
 * Base view that binds an icon choice item to a SelectIconItemViewModel. On initialization, the
 * serialized icon id and the selected and current flags are copied into the view model. The two
 * linked views, a screen and an icon popup, are each resolved to their view models or left null
 * when unassigned. Bind wires three overridable handlers, for Icon, IsSelected and IsCurrent, each
 * only when its bind flag is set. ExecuteOnClick pushes a click command that carries this item's
 * view model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;

public class SelectIconItemViewBase : ViewBase {
	
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public long _Icon;

    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _GuildScreen;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public bool _IsSelected;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public ViewBase _IconPopup;

    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public bool _IsCurrent;

    [FormerlySerializedAs("_IcononlyWhenChanged")]
    [SerializeField]
    [UFGroup("Icon")]
    [HideInInspector]
    protected bool _IconOnlyWhenChanged = false;

    [UFGroup("IsSelected")]
    [FormerlySerializedAs("_IsSelectedonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    protected bool _IsSelectedOnlyWhenChanged = false;

    [FormerlySerializedAs("_IsCurrentonlyWhenChanged")]
    [UFGroup("IsCurrent")]
    [HideInInspector]
    [SerializeField]
    protected bool _IsCurrentOnlyWhenChanged = false;

    /// <summary>
    /// Clearing any of these bind flags skips that property's subscription in Bind, so its Changed
    /// handler is not called from here.
    /// </summary>
    [UFToggleGroup("Icon")]
    [HideInInspector]
    public bool _BindIcon = true;

    [UFToggleGroup("IsSelected")]
    [HideInInspector]
    public bool _BindIsSelected = true;

    [UFToggleGroup("IsCurrent")]
    [HideInInspector]
    public bool _BindIsCurrent = true;
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType {
        get {
            return typeof (SelectIconItemViewModel);
        }
    }
    public SelectIconItemViewModel SelectIconItem {
        get
        {
            // The as-cast gives null when the bound model is missing or of another type.
            return ViewModelObject as SelectIconItemViewModel;
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = model as SelectIconItemViewModel;
        vm.Icon = _Icon;
        vm.GuildScreen = _GuildScreen == null ? null : ViewService.FetchViewModel(_GuildScreen) as GuildScreenViewModel;
        vm.IsSelected = _IsSelected;
        // Same resolution as GuildScreen: null when no popup view is assigned, or when the fetched
        // model is not a GuildIconPopupViewModel.
        vm.IconPopup = _IconPopup == null ? null : ViewService.FetchViewModel(_IconPopup) as GuildIconPopupViewModel;
        vm.IsCurrent = _IsCurrent;
    }
    public override void Bind() {
        // The base Bind runs before the property subscriptions are added.
        base.Bind();
        if(_BindIcon){ 
            this.BindProperty(this.SelectIconItem.IconProperty,IconChanged,_IconOnlyWhenChanged);
        }
        if(_BindIsSelected){ 
            this.BindProperty(this.SelectIconItem.IsSelectedProperty,IsSelectedChanged,_IsSelectedOnlyWhenChanged);
        }
        if(_BindIsCurrent){ 
            this.BindProperty(this.SelectIconItem.IsCurrentProperty,IsCurrentChanged,_IsCurrentOnlyWhenChanged);
        }
    }
    /// <summary>
    /// These base handlers are empty; a subclass must override them for any visual response to
    /// Icon, IsSelected or IsCurrent.
    /// </summary>
    public virtual void IconChanged(long arg1) {
    }

    public virtual void IsSelectedChanged(bool arg1) {
    }

    public virtual void IsCurrentChanged(bool arg1) {
    }

    public virtual void ExecuteOnClick(){
        var command = new OnClickCommand();
			// The sender lets the click handler tell which item's view model was clicked.
			command.Sender =this.SelectIconItem;
        this.SelectIconItem.OnClick.OnNext(command);
    }
}
