/*
 * Ties a view to HeroCollectionViewModel and adds nothing else: no serialized fields, bindings or
 * hooks. InitializeViewModel and Bind simply forward to ViewBase, and HeroCollection gives typed
 * access by casting ViewModelObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using System;
using uFrame;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;



public class HeroCollectionViewBase : ViewBase {
    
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
            
            return typeof(HeroCollectionViewModel);
            
        }

    }
    
    
    /// <summary>
    /// Returns null when ViewModelObject is null, and throws InvalidCastException if the attached
    /// view model is not a HeroCollectionViewModel.
    /// </summary>
    public  HeroCollectionViewModel HeroCollection
    {

        get
        {
            
            return ((HeroCollectionViewModel)(ViewModelObject));
            
        }

    }
    
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        
        base.InitializeViewModel(model);
    }
    
    
    public override void Bind()
    {
        
        base.Bind();
    }
}
