/*
 * Base view for the news menu. It reports NewsMenuViewModel as its model type and exposes the
 * bound model as NewsMenu. It adds no properties, bindings or commands beyond what ViewBase does.
 */
using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;

using System;
public class NewsMenuViewBase : ViewBase
{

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
            return typeof(NewsMenuViewModel);
        }
    }

    public NewsMenuViewModel NewsMenu
    {
        get
        {
            // This hard cast throws if the model is another non-null type.
            return ((NewsMenuViewModel)(ViewModelObject));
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
