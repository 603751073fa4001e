/*
 * Base controller for the mail text view model. InitializeMailText binds the show text and load
 * text commands to handlers. Each handler passes the command's sender, cast with as, to an empty
 * virtual method that a derived controller overrides. The manager view models are injected by
 * name.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Views;



public class MailTextControllerBase : uFrame.MVVM.Controller
{
    private WidgetManagerViewModel _WidgetManager;
    private HomeManagerViewModel _HomeManager;
    [uFrame.IOC.Inject("WidgetManager")]
    public WidgetManagerViewModel WidgetManager
    {
        get
        {
            return _WidgetManager;
        }
        set
        {
            _WidgetManager = value;
        }
    }
    [uFrame.IOC.Inject("HomeManager")]
    public HomeManagerViewModel HomeManager
    {
        get
        {
            return _HomeManager;
        }
        set
        {
            _HomeManager = value;
        }
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The explicit cast throws if this controller is given a view model of another type.
        InitializeMailText(((MailTextViewModel)(viewModel)));
    }
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new MailTextViewModel(string.Empty);
    }
    public virtual void InitializeMailText(MailTextViewModel viewModel)
    {
                // These bindings are made only when the base initializer runs.
                viewModel.OnShowText.Action = OnShowTextHandler;
                viewModel.OnLoadText.Action = OnLoadTextHandler;
    }
    public virtual void OnShowText(MailTextViewModel viewModel)
    {
    }
    public virtual void OnLoadText(MailTextViewModel viewModel)
    {
    }
    public virtual void OnShowTextHandler(OnShowTextCommand command)
    {
        // A sender of any other type becomes null here rather than causing an exception.
        OnShowText(command.Sender as MailTextViewModel);
    }
    public virtual void OnLoadTextHandler(OnLoadTextCommand command)
    {
        OnLoadText(command.Sender as MailTextViewModel);
    }
}
