using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using System;

public partial class LoadingPopupSystemViewBase : PopupSystemView
{
    /// <summary>
    /// Default identifier for the LoadingPopupSystem screen.  This screen can be identified by this unqiue identifier.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            // Uses the base identifier, like the other popup views.
            return base.DefaultIdentifier;
        }
    }
    /// <summary>
    /// The type of the ViewModel objects that this View can bind to.
    /// </summary>
    public override System.Type ViewModelType
    {
        get
        {
            return typeof (LoadingPopupSystemViewModel);
        }
    }
    /// <summary>
    /// The ViewModel which this View is controlling
    /// </summary>
    public LoadingPopupSystemViewModel LoadingPopupSystem
    {
        get
        {
            // Throws if the bound model is not a LoadingPopupSystemViewModel.
            return (LoadingPopupSystemViewModel)ViewModelObject;
        }
    }
    /// <summary>
    /// A ViewModel is being set on the view, allow the view to set any additional properties on the ViewModel before it's bound.
    /// </summary>
    /// <param name="model">The ViewModel that was just created, or assigned to the View</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    public override void Bind()
    {
        base.Bind();
    }
    public virtual void ExecuteShowLoading()
    {
        // Parameterless overload; the command carries default loading options.
        LoadingPopupSystem.ShowLoading.OnNext(new ShowLoadingCommand(){Sender = LoadingPopupSystem,Argument = new OpenLoadingPopupCommand(),});
    }
    public virtual void ExecuteShowLoading(OpenLoadingPopupCommand arg)
    {
        // Argument carries the loading popup options to the handler.
        LoadingPopupSystem.ShowLoading.OnNext(new ShowLoadingCommand(){Sender = LoadingPopupSystem,Argument = arg,});
    }
}
