/*
 * Builds a dungeon schedule popup from its view model. Three view model collections, ListNormal,
 * ListEvent and ListButton, are each mirrored as child views under their own Transform. Each list
 * has its own hooks for creating, adding and removing views. At initialization, the inspector-set
 * _CurrentDayButton view is turned into its DungeonScheduleDayButtonViewModel. The Execute methods
 * publish the Close, OnShow, LoadDay and SetCurrentDayButton commands; the last two come both with
 * and without an argument.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;


public class DungeonSchedulePopupViewBase : ViewBase {
    
    /// <summary>
    /// Another view whose view model, if it is a DungeonScheduleDayButtonViewModel, becomes the
    /// model's CurrentDayButton.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public ViewBase _CurrentDayButton;
    
    /// <summary>
    /// Parent Transform under which views for ListNormal are created. ListEvent and ListButton have
    /// their own parent and viewFirst pair below.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UFGroup("ListNormal")]
    [UnityEngine.HideInInspector()]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_ListNormalparent")]
    protected Transform _ListNormalParent;
    
    /// <summary>
    /// Passed as the viewFirst argument of BindToViewCollection for ListNormal.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UFGroup("ListNormal")]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_ListNormalviewFirst")]
    [UnityEngine.HideInInspector()]
    protected bool _ListNormalViewFirst;
    
    [UnityEngine.SerializeField()]
    [UFGroup("ListEvent")]
    [UnityEngine.HideInInspector()]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_ListEventparent")]
    protected Transform _ListEventParent;
    
    [UnityEngine.SerializeField()]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_ListEventviewFirst")]
    [UnityEngine.HideInInspector()]
    [UFGroup("ListEvent")]
    protected bool _ListEventViewFirst;
    
    [UnityEngine.SerializeField()]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_ListButtonparent")]
    [UnityEngine.HideInInspector()]
    [UFGroup("ListButton")]
    protected Transform _ListButtonParent;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("ListButton")]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_ListButtonviewFirst")]
    protected bool _ListButtonViewFirst;
    
    /// <summary>
    /// Each list binding defaults to on; clearing a flag means this class creates no views for that
    /// collection.
    /// </summary>
    [UFToggleGroup("ListNormal")]
    [UnityEngine.HideInInspector()]
    public bool _BindListNormal = true;
    
    [UFToggleGroup("ListEvent")]
    [UnityEngine.HideInInspector()]
    public bool _BindListEvent = true;
    
    [UFToggleGroup("ListButton")]
    [UnityEngine.HideInInspector()]
    public bool _BindListButton = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(DungeonSchedulePopupViewModel);
        }
    }
    
    public DungeonSchedulePopupViewModel DungeonSchedulePopup {
        get {
            return ((DungeonSchedulePopupViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        DungeonSchedulePopupViewModel ViewModel = ((DungeonSchedulePopupViewModel)(model));
        // A null field gives null. A view whose model is of another type also gives null through
        // 'as', instead of throwing.
        ViewModel.CurrentDayButton = this._CurrentDayButton == null ? null : ViewService.FetchViewModel(this._CurrentDayButton) as DungeonScheduleDayButtonViewModel;
    }
    
    public override void Bind() {
        base.Bind();
        if ((this._BindListNormal == true)) {
            // Each BindToViewCollection call gets the same set of arguments: the collection, and a
            // factory that turns a view model into a view. It also gets hooks for added and
            // removed views, the parent Transform and the viewFirst flag.
            ViewBindings.BindToViewCollection(this, this.DungeonSchedulePopup.ListNormal, this.ListNormalCreateView, this.ListNormalAdded, this.ListNormalRemoved, this._ListNormalParent, this._ListNormalViewFirst);
        }
        if ((this._BindListEvent == true)) {
            ViewBindings.BindToViewCollection(this, this.DungeonSchedulePopup.ListEvent, this.ListEventCreateView, this.ListEventAdded, this.ListEventRemoved, this._ListEventParent, this._ListEventViewFirst);
        }
        if ((this._BindListButton == true)) {
            ViewBindings.BindToViewCollection(this, this.DungeonSchedulePopup.ListButton, this.ListButtonCreateView, this.ListButtonAdded, this.ListButtonRemoved, this._ListButtonParent, this._ListButtonViewFirst);
        }
    }
    
    /// <summary>
    /// The default factory calls InstantiateView with the item's view model; override it to supply
    /// the view another way.
    /// </summary>
    public virtual ViewBase ListNormalCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Empty hooks; override them to react when a view joins or leaves the ListNormal collection's
    /// views.
    /// </summary>
    public virtual void ListNormalAdded(ViewBase view) {
    }
    
    public virtual void ListNormalRemoved(ViewBase view) {
    }
    
    public virtual ViewBase ListEventCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void ListEventAdded(ViewBase view) {
    }
    
    public virtual void ListEventRemoved(ViewBase view) {
    }
    
    public virtual ViewBase ListButtonCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void ListButtonAdded(ViewBase view) {
    }
    
    public virtual void ListButtonRemoved(ViewBase view) {
    }
    
    public virtual void ExecuteClose() {
        this.DungeonSchedulePopup.Close.OnNext(new CloseCommand(){
            Sender = this.DungeonSchedulePopup,
        });
    }
    
    /// <summary>
    /// Publishes LoadDay with no Argument set, leaving it at its default; the overload below sets
    /// it.
    /// </summary>
    public virtual void ExecuteLoadDay() {
        this.DungeonSchedulePopup.LoadDay.OnNext(new LoadDayCommand(){
            Sender = this.DungeonSchedulePopup,
        });
    }
    
    /// <summary>
    /// Same pattern as ExecuteLoadDay: this form leaves Argument unset, while the overload passes a
    /// DungeonScheduleDayButtonViewModel.
    /// </summary>
    public virtual void ExecuteSetCurrentDayButton() {
        this.DungeonSchedulePopup.SetCurrentDayButton.OnNext(new SetCurrentDayButtonCommand(){
            Sender = this.DungeonSchedulePopup,
        });
    }
    
    public virtual void ExecuteOnShow() {
        this.DungeonSchedulePopup.OnShow.OnNext(new OnShowCommand(){
            Sender = this.DungeonSchedulePopup,
        });
    }
    
    /// <summary>
    /// Argument is the long passed in, the same type as a day button's Time.
    /// </summary>
    public virtual void ExecuteLoadDay(long arg) {
        this.DungeonSchedulePopup.LoadDay.OnNext(new LoadDayCommand(){
            Sender = this.DungeonSchedulePopup,
            Argument = arg,
        });
    }
    
    /// <summary>
    /// A null arg is passed through unchecked as the command's Argument.
    /// </summary>
    public virtual void ExecuteSetCurrentDayButton(DungeonScheduleDayButtonViewModel arg) {
        this.DungeonSchedulePopup.SetCurrentDayButton.OnNext(new SetCurrentDayButtonCommand(){
            Sender = this.DungeonSchedulePopup,
            Argument = arg,
        });
    }
}
