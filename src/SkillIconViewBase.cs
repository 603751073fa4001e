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
/// A base view for skill icons. It binds the init signal and the icon id, but not the description.
/// </summary>
public class SkillIconViewBase : uFrame.MVVM.Views.ViewBase
{
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public string _SkillDesc;
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public long _IconId;
#region IconId Bindings
    
    /// <summary>
    /// If this is enabled then Bindings will only update the value if the value is different than before.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("_IconIdonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("IconId")]
    protected bool _IconIdOnlyWhenChanged;
#endregion IconId Bindings
#region OnInitSkill Bindings
    /// <summary>
    /// Flag to show or hide the OnInitSkill bindings.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("OnInitSkill")]
    public bool _BindOnInitSkill = true;
#endregion OnInitSkill Bindings

#region IconId Bindings
    /// <summary>
    /// Flag to show or hide the IconId bindings.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("IconId")]
    public bool _BindIconId = true;
#endregion IconId Bindings
    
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
            return typeof(SkillViewModel);
        }
    }
    
    public SkillViewModel Skill
    {
        get
        {
            return (SkillViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var typedViewModel = ((SkillViewModel)(model));
        // The inspector description and icon id seed the view model on initialisation.
        typedViewModel.SkillDesc = this._SkillDesc;
        typedViewModel.IconId = this._IconId;
        
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindOnInitSkill)
        {
            // Views react to the init command rather than to property changes, so plain fields
            // like HeroType can be read at that point.
            ViewBindings.BindCommandExecuted(this, Skill.OnInitSkill, OnInitSkillExecuted);
        }
        if (_BindIconId)
        {
            ViewBindings.BindProperty(this, Skill.IconIdProperty, IconIdChanged, _IconIdOnlyWhenChanged);
        }
       
    }
    
    /// <summary>
    /// This method will be called after the OnInitSkillP signal has been executed.
    /// </summary>
    public virtual void OnInitSkillExecuted(OnInitSkillCommand command)
    {
    }
    
    /// <summary>
    /// This method will be called when the IconIdP has changed.
    /// </summary>
    public virtual void IconIdChanged(long arg1)
    {
    }
    
    /// <summary>
    /// A shortcut to invoke 'OnClickOnItem' on the 'ViewModel'.
    /// </summary>
    public virtual void ExecuteOnClickOnItem()
    {
        // Sets Sender so the controller's handler receives this view model.
        Skill.OnClickOnItem.OnNext(new OnClickOnItemCommand() { Sender = Skill});
    }
    
    /// <summary>
    /// A shortcut to invoke 'OnInitSkill' on the 'ViewModel'.
    /// </summary>
    public virtual void ExecuteOnInitSkill()
    {
        Skill.OnInitSkill.OnNext(new OnInitSkillCommand() { Sender = Skill});
    }
}
