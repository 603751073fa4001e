/*
 * Extends HeroIconView with one extra view-model property, HeroEnemy. After the base
 * initialization, the inspector value in _HeroEnemy is copied onto the view model. After the base
 * bindings, Bind subscribes HeroEnemyChanged to HeroEnemyProperty when _BindHeroEnemy is true.
 * HeroEnemyChanged is empty, so a subclass has to override it to react to the value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using uFrame.MVVM;
using uFrame.Attributes;
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using ViewModel = uFrame.MVVM.ViewModels.ViewModel;



public class HeroEnemyIconViewBase : HeroIconView {
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    public  HeroEnemy _HeroEnemy;
    
    #region View Model Properties
    /// <summary>
    /// Passed as the last argument to BindProperty for HeroEnemyProperty. The FormerlySerializedAs
    /// name lets values saved under the lower-case 'only' spelling load into this field.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("HeroEnemy")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_HeroEnemyonlyWhenChanged")]
    protected  bool _HeroEnemyOnlyWhenChanged;
    #endregion
    
    #region Bindings
    // The following fields are used to control which Commands/Properties are bound when the scene is initialized
    // A sub-class of this view can turn on/off the publish/subscribers in their Awake() function.
    [HideInInspector]
    [UFToggleGroup("HeroEnemy")]
    public  bool _BindHeroEnemy = true;
    #endregion

    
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
            
            return typeof(HeroEnemyIconViewModel);
            
        }

    }
    
    
    public  HeroEnemyIconViewModel HeroEnemyIcon
    {

        get
        {
            
            return ((HeroEnemyIconViewModel)(ViewModelObject));
            
        }

    }
    
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        
        base.InitializeViewModel(model);
        HeroEnemyIconViewModel heroEnemyIcon = ((HeroEnemyIconViewModel)(model));
        // Runs after the base call, so the inspector value replaces any HeroEnemy assigned during
        // HeroIconView's initialization.
        heroEnemyIcon.HeroEnemy = this._HeroEnemy;
    }
    
    
    public override void Bind()
    {
        
        base.Bind();
        if ((this._BindHeroEnemy == true))
        {
            ViewBindings.BindProperty(this, HeroEnemyIcon.HeroEnemyProperty, HeroEnemyChanged, this._HeroEnemyOnlyWhenChanged);
        }
    }
    
    
    public virtual void HeroEnemyChanged(HeroEnemy arg1)
    {
    }
}
