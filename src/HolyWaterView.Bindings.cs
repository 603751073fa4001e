/*
 * Base view for a holy water item. Five inspector values are copied into the view model when it is
 * initialized: the icon id, the required and owned amounts, the misc id and the validated flag.
 * Bind adds no bindings beyond those of the base class.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using System;
using UnityEngine.Serialization;

public class HolyWaterViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Saved but hidden from the inspector. Each of these values is written into the view model in
    /// InitializeViewModel.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("View Model Properties")]
    public long _IconId;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("View Model Properties")]
    public int _AmountRequired;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("View Model Properties")]
    public int _AmountOwned;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("View Model Properties")]
    public string _MiscId;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("View Model Properties")]
    public bool _IsValidated;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(HolyWaterViewModel);
        }
    }
    
    /// <summary>
    /// The bound view model cast to its concrete type. The subclass reads it to fill in its text
    /// and icon.
    /// </summary>
    public HolyWaterViewModel HolyWater {
        get {
            return ((HolyWaterViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((HolyWaterViewModel)(model));
        // Runs after base initialization and sets each model property from its serialized field.
        vm.IconId = _IconId;
        vm.AmountRequired = _AmountRequired;
        vm.AmountOwned = _AmountOwned;
        vm.MiscId = _MiscId;
        vm.IsValidated = _IsValidated;
    }
    
    public override void Bind() {
        base.Bind();
    }
}
