/*
 * Holds one row of the dungeon schedule as two reactive values, a DungeonScheduleRowInfo record
 * and a long Banner. Both are created in Bind and exposed through pass-through accessors. The row
 * defines no commands, and FillProperties registers both values with all four flags false.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.IOC;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine.Events;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class DungeonScheduleRowViewModelBase : ViewModel {
    private P<DungeonScheduleRowInfo> _RowInfoProperty;
    
    private P<long> _BannerProperty;
    
    public DungeonScheduleRowViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<DungeonScheduleRowInfo> RowInfoProperty {
        get {
            return _RowInfoProperty;
        }
        set {
            _RowInfoProperty = value;
        }
    }
    
    public virtual P<long> BannerProperty {
        get {
            return _BannerProperty;
        }
        set {
            _BannerProperty = value;
        }
    }
    
    public virtual DungeonScheduleRowInfo RowInfo {
        get {
            return RowInfoProperty.Value;
        }
        set {
            RowInfoProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Get and set pass through BannerProperty.Value, so they throw until Bind has created that
    /// property.
    /// </summary>
    public virtual long Banner {
        get {
            return BannerProperty.Value;
        }
        set {
            BannerProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        _RowInfoProperty = new P<DungeonScheduleRowInfo>(this, "RowInfo");
        _BannerProperty = new P<long>(this, "Banner");
    }
    
    /// <summary>
    /// Adds no commands of its own, only what the base view model registers.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_RowInfoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_BannerProperty, false, false, false, false));
    }
}
// Code based ViewModel for DungeonScheduleRow
public class DungeonScheduleRowViewModel : DungeonScheduleRowViewModelBase {
    
    public DungeonScheduleRowViewModel(string id) : 
            base(id) {
    }
}
