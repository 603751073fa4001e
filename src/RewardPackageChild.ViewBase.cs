/*
 * Generated base view for one entry in a reward package: it seeds the view model's Reward from a
 * hidden serialized field and, unless the toggle is off, sends each Reward change to the virtual
 * RewardChanged hook for subclasses to draw.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using uFrame.IOC;
using UniRx;
using UnityEngine.Serialization;
using UnityEngine;
public class RewardPackageChildViewBase : uFrame.MVVM.Views.ViewBase {
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public MasterReward _Reward;
    
    /// <summary>
    /// Third argument to BindProperty for Reward; the attribute lets Unity also load a value stored
    /// under the name it gives.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("Reward")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RewardonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    protected bool _RewardOnlyWhenChanged;
    
    /// <summary>
    /// Clearing this in the inspector skips the Reward binding in Bind, so RewardChanged is never
    /// called from this class.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Reward")]
    public bool _BindReward = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(RewardPackageChildViewModel);
        }
    }
    
    /// <summary>
    /// <para>ViewModel</para>
    /// </summary>
    public RewardPackageChildViewModel RewardPackageChild {
        get {
            // A direct cast of the attached view model, so a model of another type throws here.
            return ((RewardPackageChildViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        var viewModel = ((RewardPackageChildViewModel)(model));
        // The serialized reward is copied at initialization; later changes reach the view through
        // RewardProperty.
        viewModel.Reward = this._Reward;
    }
    
    public override void Bind() {
        base.Bind();
        if ((this._BindReward == true)) {
            this.BindProperty(this.RewardPackageChild.RewardProperty, this.RewardChanged, this._RewardOnlyWhenChanged);
        }
    }
    
    public virtual void RewardChanged(MasterReward arg1) {
    }
}
