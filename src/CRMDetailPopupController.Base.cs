/*
 * Controller base for the CRM detail popup view model. The container injects two view models,
 * found by the names "WidgetManager" and "HomeManager", into its properties. Initialize casts the
 * incoming view model and hands it to the InitializeCRMDetailPopup hook, which does nothing here.
 */
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;
public class CRMDetailPopupControllerBase : uFrame.MVVM.Controller
{
    private WidgetManagerViewModel _WidgetManager;
    private HomeManagerViewModel _HomeManager;

    [uFrame.IOC.Inject("WidgetManager")]
    public WidgetManagerViewModel WidgetManager
    {
        get { return _WidgetManager; }
        set { _WidgetManager = value; }
    }
    [uFrame.IOC.Inject("HomeManager")]
    public HomeManagerViewModel HomeManager
    {
        get { return _HomeManager; }
        set { _HomeManager = value; }
    }

    /// <summary>
    /// Base initialization runs before the hook. The cast throws if the view model is not a
    /// CRMDetailPopupViewModel.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeCRMDetailPopup(((CRMDetailPopupViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new CRMDetailPopupViewModel(string.Empty);
    }

    /// <summary>
    /// Perform any screen initialization here
    /// </summary>
    /// <param name="viewModel">The view model</param>
    public virtual void InitializeCRMDetailPopup(CRMDetailPopupViewModel viewModel)
    {
    }
}
