/*
 * Backs one row of a dungeon schedule. The inspector-set _RowInfo and _Banner seed a
 * DungeonScheduleRowViewModel. Bind then passes later changes of both properties to the
 * BannerChanged and RowInfoChanged hooks, each gated by its own _Bind flag and only-when-changed
 * option.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;


public class DungeonScheduleRowViewBase : ViewBase {
    
    [UnityEngine.SerializeField()]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public DungeonScheduleRowInfo _RowInfo;
    
    [UnityEngine.SerializeField()]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public long _Banner;
    
    [UnityEngine.SerializeField()]
    [UFGroup("Banner")]
    [UnityEngine.HideInInspector()]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_BanneronlyWhenChanged")]
    protected bool _BannerOnlyWhenChanged;
    
    /// <summary>
    /// Passed to the RowInfo binding as its only-when-changed option. FormerlySerializedAs lets
    /// data saved under the lowercase onlyWhenChanged name load here.
    /// </summary>
    [UnityEngine.SerializeField()]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_RowInfoonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    [UFGroup("RowInfo")]
    protected bool _RowInfoOnlyWhenChanged;
    
    [UFToggleGroup("Banner")]
    [UnityEngine.HideInInspector()]
    public bool _BindBanner = true;
    
    [UFToggleGroup("RowInfo")]
    [UnityEngine.HideInInspector()]
    public bool _BindRowInfo = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(DungeonScheduleRowViewModel);
        }
    }
    
    public DungeonScheduleRowViewModel DungeonScheduleRow {
        get {
            // A null ViewModelObject gives null; another model type throws InvalidCastException.
            return ((DungeonScheduleRowViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        DungeonScheduleRowViewModel ViewModel = ((DungeonScheduleRowViewModel)(model));
        ViewModel.RowInfo = this._RowInfo;
        ViewModel.Banner = this._Banner;
    }
    
    public override void Bind() {
        base.Bind();
        // Banner is bound before RowInfo. Both dereference DungeonScheduleRow, so a view model
        // must be set before Bind runs.
        if ((this._BindBanner == true)) {
            ViewBindings.BindProperty(this, this.DungeonScheduleRow.BannerProperty, this.BannerChanged, this._BannerOnlyWhenChanged);
        }
        if ((this._BindRowInfo == true)) {
            ViewBindings.BindProperty(this, this.DungeonScheduleRow.RowInfoProperty, this.RowInfoChanged, this._RowInfoOnlyWhenChanged);
        }
    }
    
    public virtual void BannerChanged(long arg1) {
    }
    
    /// <summary>
    /// Empty hook receiving the row's new DungeonScheduleRowInfo; override it to show it.
    /// </summary>
    public virtual void RowInfoChanged(DungeonScheduleRowInfo arg1) {
    }
}
