/*
 * Minimal view for QuestMenuViewModel. It names the view model type and exposes it through a
 * casting accessor, and it adds nothing to initialization or binding beyond the base class.
 */
using System;
using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
public class QuestMenuViewBase : ViewBase
{
    public override string DefaultIdentifier
    {
        get { return base.DefaultIdentifier;}
    }
    
    public override System.Type ViewModelType
    {
        get
        {
            return typeof (QuestMenuViewModel);
        }
    }
    public QuestMenuViewModel QuestMenu
    {
        get
        {
            return (QuestMenuViewModel)ViewModelObject;
        }
    }
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    public override void Bind()
    {
        base.Bind();
    }
}
