/*
 * Seeds an UnlockFeaturesViewModel with the UnlockFeatureType chosen in the inspector and
 * otherwise defers to the base view. InitializeViewModel writes _Type into the model after base
 * setup. Bind adds no property, collection or command bindings of its own, so later changes to
 * Type reach no hook in this class.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
#pragma warning disable
using System;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using UnityEngine;


public partial class UnlockFeaturesViewBase : uFrame.MVVM.Views.ViewBase
{
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public UnlockFeatureType _Type;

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
            return typeof(UnlockFeaturesViewModel);
        }
    }
    
    public UnlockFeaturesViewModel UnlockFeatures
    {
        get
        {
            return ((UnlockFeaturesViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var viewModel = ((UnlockFeaturesViewModel)(model));
        // The only value this view copies into its model. Because it is not bound, this class
        // reads it only at initialization.
        viewModel.Type = this._Type;
    }
    
    /// <summary>
    /// Binds the view model to the view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
    }
}
