/*
 * Shows and hides layers. Hiding normally clears the layer's Visible flag. A layer whose content
 * is a loading popup stays visible and is instead stored on that popup's view model.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public partial class LayerController : LayerControllerBase
{
    public override void InitializeLayer(LayerViewModel viewModel)
    {
        base.InitializeLayer(viewModel);
    }

    public override void ShowLayer(LayerViewModel viewModel)
    {
        base.ShowLayer(viewModel);
        viewModel.Visible = true;
    }

    public override void HideLayer(LayerViewModel viewModel, bool arg)
    {
        base.HideLayer(viewModel, arg);
        if (viewModel.ContentModel is LoadingPopupSystemViewModel == false)
        {
            viewModel.Visible = false;
            // When arg is true the content view model is hidden too. When it is false only the
            // layer flag changes.
            if (arg == true)
            {
                var model = viewModel.ContentModel;
                if (model != null)
                {
                    model.Visible = false;
                }
            }
        }
        else
        {
            // The cast cannot yield null here, since the is-check above already matched.
            var model = (viewModel.ContentModel as LoadingPopupSystemViewModel);
            model.LayerViewModel = viewModel;
        }
    }
}
