using uFrame.MVVM.Attributes;
using System;
using System.Linq.Expressions;
using uFrame.MVVM.Views;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine.EventSystems;
using UnityEngine;
/// <summary>
/// The base view for the description popup. The serialized fields seed the view model, and each
/// binding can be switched off.
/// </summary>
public class SkillDescriptionHeroDetailViewBase : uFrame.MVVM.Views.ViewBase
{
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public UnityEngine.Vector3 _Position;
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public string _Content;
#region Content Bindings
    
    /// <summary>
    /// If this is enabled then Bindings will only update the value if the value is different than before.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("_ContentonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("Content")]
    protected bool _ContentOnlyWhenChanged;
    /// <summary>
    /// Flag to show or hide the Content bindings.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("Content")]
    public bool _BindContent = true;
#endregion Content Bindings

#region Position Bindings
    
    /// <summary>
    /// If this is enabled then Bindings will only update the value if the value is different than before.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("_PositiononlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("Position")]
    protected bool _PositionOnlyWhenChanged;
    /// <summary>
    /// Flag to show or hide the Position bindings.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("Position")]
    public bool _BindPosition = true;
#endregion Position Bindings
    
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType
    {
        get
        {
            return typeof(SkillDescriptionHeroDetailViewModel);
        }
    }
    
    public SkillDescriptionHeroDetailViewModel SkillDescriptionHeroDetail
    {
        get
        {
            return (SkillDescriptionHeroDetailViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var typedViewModel = ((SkillDescriptionHeroDetailViewModel)(model));
        // Inspector values overwrite the model on initialisation, so they act as defaults.
        typedViewModel.Position = this._Position;
        typedViewModel.Content = this._Content;
        
    }
    
    public override void Bind()
    {
        base.Bind();
        // When the only-when-changed flag is false, the handler also runs for values equal to the
        // previous one.
        if (_BindContent)
        {
            ViewBindings.BindProperty(this, SkillDescriptionHeroDetail.ContentProperty, ContentChanged, _ContentOnlyWhenChanged);
        }
        if (_BindPosition)
        {
            ViewBindings.BindProperty(this, SkillDescriptionHeroDetail.PositionProperty, PositionChanged, _PositionOnlyWhenChanged);
        }
        
    }
    
    /// <summary>
    /// This method will be called when the ContentP has changed.
    /// </summary>
    public virtual void ContentChanged(string arg1)
    {
    }
    
    /// <summary>
    /// This method will be called when the PositionP has changed.
    /// </summary>
    public virtual void PositionChanged(UnityEngine.Vector3 arg1)
    {
    }
}
