/*
 * Base controller for the CRM popup view model. It receives the widget and home manager view
 * models by named injection, casts each view model it initializes to CRMPopupViewModel and passes
 * it to an overridable initialization hook, and builds empty instances on request. It binds no
 * commands, so that hook starts out empty.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Views;



public class CRMPopupControllerBase : uFrame.MVVM.Controller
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
        InitializeCRMPopup(((CRMPopupViewModel)(viewModel)));
    }
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new CRMPopupViewModel(string.Empty);
    }
    public virtual void InitializeCRMPopup(CRMPopupViewModel viewModel)
    {
    }
}
