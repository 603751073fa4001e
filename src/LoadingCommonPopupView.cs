/*
 * Drives a loading popup through a LoadingComponent. The component is cloned from the
 * "Prefabs/LoadingComponent" prefab under this object before each show and destroyed after close.
 * Percent and text changes are forwarded to it while it exists.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class LoadingCommonPopupView : LoadingCommonPopupViewBase
{
    private LoadingComponent _loadingComponent;

    public override void BeforeShow()
    {
        base.BeforeShow();
        // A fresh clone is made and started on every show, and AfterClose removes it, so repeated
        // shows do not pile up copies.
        _loadingComponent = UIUtil.Clone("Prefabs/LoadingComponent", gameObject).GetComponent<LoadingComponent>();
        _loadingComponent.StartLoading();
    }

    public override void AfterClose()
    {
        base.AfterClose();
        if (_loadingComponent != null)
        {
            GameObject.Destroy(_loadingComponent.gameObject);
        }
    }

    public override void PercentChanged(double arg1)
    {
        base.PercentChanged(arg1);
        if (_loadingComponent != null)
        {
            // The model's double is narrowed to float for the bar.
            _loadingComponent.UpdatePercentBar((float) arg1);
        }
    }
    
    public override void LoadingTextChanged(string arg1)
    {
        base.LoadingTextChanged(arg1);
        if (_loadingComponent != null)
        {
            _loadingComponent.SetLoadingText(arg1);
        }
    }
}
