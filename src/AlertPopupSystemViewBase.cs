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

public partial class AlertPopupSystemViewBase : PopupSystemView
{
    /// <summary>
    /// Default identifier for the AlertPopupSystem screen.  This screen can be identified by this unqiue identifier.
    /// </summary>
    public override string DefaultIdentifier
    {
        // Uses the base identifier, unlike LayerManager, which returns a fixed name.
        get
        {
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
            // Binding to a view model of another type fails in the cast in AlertPopupSystem.
            return typeof (AlertPopupSystemViewModel);
        }
    }
    /// <summary>
    /// The ViewModel which this View is controlling
    /// </summary>
    public AlertPopupSystemViewModel AlertPopupSystem
    {
        get
        {
            // Direct cast; throws if the bound view model is not an AlertPopupSystemViewModel.
            return (AlertPopupSystemViewModel)ViewModelObject;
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
    public virtual void ExecuteShowAlert()
    {
        // Sends the command with no Argument; the overload below passes the popup options.
        AlertPopupSystem.ShowAlert.OnNext(new ShowAlertCommand(){Sender = AlertPopupSystem,});
    }
    public virtual void ExecuteShowAlert(OpenAlertPopupCommand arg)
    {
        // The argument travels inside the command, so handlers must check it for null when the
        // parameterless overload is used.
        AlertPopupSystem.ShowAlert.OnNext(new ShowAlertCommand(){Sender = AlertPopupSystem,Argument = arg,});
    }
}
