/*
 * Base view that binds a row to a GuildSearchRowViewModel. When the view model is initialized,
 * serialized inspector values are copied into it, and the linked screen view is resolved to its
 * view model through the view service. Bind then subscribes overridable change handlers to the
 * GuildInfo and ViewType properties, each gated by its own enable flag and only-when-changed flag.
 * The Execute methods build a command stamped with this row's view model as sender and push it
 * onto the matching command stream.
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

public class GuildSearchRowViewBase : ViewBase {
	
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public GuildInfo _GuildInfo;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public SearchRowType _ViewType;

    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _GuildScreen;

    [UFGroup("GuildInfo")]
    [FormerlySerializedAs("_GuildInfoonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    protected bool _GuildInfoOnlyWhenChanged = false;

    [UFGroup("ViewType")]
    [FormerlySerializedAs("_ViewTypeonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _ViewTypeOnlyWhenChanged = false;

    /// <summary>
    /// When false, Bind skips GuildInfo, so GuildInfoChanged is never called from this class.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("GuildInfo")]
    public bool _BindGuildInfo = true;

    [HideInInspector]
    [UFToggleGroup("ViewType")]
    public bool _BindViewType = true;
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType {
        get {
            return typeof (GuildSearchRowViewModel);
        }
    }
    public GuildSearchRowViewModel GuildSearchRow {
        get
        {
            // The as-cast gives null when no view model is bound or it is of another type.
            return ViewModelObject as GuildSearchRowViewModel;
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = model as GuildSearchRowViewModel;
        vm.GuildInfo = _GuildInfo;
        vm.ViewType = _ViewType;
        // An unassigned screen view gives a null GuildScreen without calling FetchViewModel; a
        // fetched model of another type also becomes null through the cast.
        vm.GuildScreen = _GuildScreen == null ? null : ViewService.FetchViewModel(_GuildScreen) as GuildScreenViewModel;
    }
    public override void Bind() {
        base.Bind();
        if(_BindGuildInfo){ 
            this.BindProperty(this.GuildSearchRow.GuildInfoProperty,GuildInfoChanged,_GuildInfoOnlyWhenChanged);
        }
        if(_BindViewType){ 
            this.BindProperty(this.GuildSearchRow.ViewTypeProperty,ViewTypeChanged,_ViewTypeOnlyWhenChanged);
        }
    }
    /// <summary>
    /// The base handlers do nothing; subclasses override them to react to property changes.
    /// </summary>
    public virtual void GuildInfoChanged(GuildInfo arg1) {
    }

    public virtual void ViewTypeChanged(SearchRowType arg1) {
    }

    public virtual void ExecuteCancel(){
        var command = new CancelCommand();
			// Setting Sender tells whoever handles the command which row's view model raised it;
			// Join and ShowInfo do the same below.
			command.Sender =this.GuildSearchRow;
        this.GuildSearchRow.Cancel.OnNext(command);
    }
    public virtual void ExecuteJoin(){
        var command = new JoinCommand();
			command.Sender =this.GuildSearchRow;
        this.GuildSearchRow.Join.OnNext(command);
    }
    public virtual void ExecuteShowInfo(){
        var command = new ShowInfoCommand();
			command.Sender =this.GuildSearchRow;
        this.GuildSearchRow.ShowInfo.OnNext(command);
    }
}
