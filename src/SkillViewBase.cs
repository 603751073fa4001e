/*
 * Base skill view for a SkillViewModel. On initialization, it copies serialized description and
 * icon id values into the model. Its shortcuts push commands into the model's two signals with the
 * model as sender. Bind adds no bindings of its own.
 */
using UnityEngine;
using System;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using System.Linq.Expressions;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using UnityEngine.EventSystems;
using uFrame.IOC;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

public class SkillViewBase : uFrame.MVVM.Views.ViewBase
{
    /// <summary>
    /// Inspector-stored values that InitializeViewModel writes into the model, overwriting what it
    /// held.
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public string _SkillDesc;
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public long _IconId;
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
            // The cast throws if a model of another type is bound.
            return (SkillViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        // The setters write through SkillDescProperty and IconIdProperty, which the model creates
        // in its Bind, so those objects must already exist.
        var typedViewModel = ((SkillViewModel)(model));
        typedViewModel.SkillDesc = this._SkillDesc;
        typedViewModel.IconId = this._IconId;
        
    }
    
    public override void Bind()
    {
        base.Bind();
       
    }
    
    /// <summary>
    /// A shortcut to invoke 'OnClickOnItem' on the 'ViewModel'.
    /// </summary>
    public virtual void ExecuteOnClickOnItem()
    {
        // The model itself is set as Sender, so the controller's as-cast recovers it.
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
