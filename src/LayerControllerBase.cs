using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public partial class LayerControllerBase : uFrame.MVVM.Controller
{
    private LayerManagerViewModel _LayerManager;
    
    [uFrame.IOC.InjectAttribute("LayerManager")]
    public LayerManagerViewModel LayerManager
    {
        get
        {
            return _LayerManager;
        }
        set
        {
            _LayerManager = value;
        }
    }
    
    /// <summary>
    /// Runs the base controller setup before the command wiring, so InitializeLayer sees a view
    /// model the base has already initialized. The cast throws if a view model of another type is
    /// passed.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeLayer(((LayerViewModel)(viewModel)));
    }
    
    /// <summary>
    /// Gives the framework a blank LayerViewModel built with an empty identifier.
    /// </summary>
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new LayerViewModel(string.Empty);
    }
    
    /// <summary>
    /// Creating bindings, or initializing the data on view model.  This code is executed once and only once for the view model.  Note, commonly you'll want to create a protected virtual method in the derived class, and invoke it within this method.  EG: InitializeLayer(var viewModel)
    /// </summary>
    public virtual void InitializeLayer(LayerViewModel viewModel)
    {
        // Each command's Action is replaced rather than added to, so only the last controller to
        // initialize a view model handles its commands.
        viewModel.ShowLayer.Action = new Action<ShowLayerCommand>(this.ShowLayerHandler);
        viewModel.HideLayer.Action = new Action<HideLayerCommand>(this.HideLayerHandler);
    }
    
    /// <summary>
    /// Binds to the ShowLayer Command
    /// </summary>
    public virtual void ShowLayer(LayerViewModel viewModel)
    {
    }
    
    public virtual void ShowLayerHandler(ShowLayerCommand command)
    {
        // Sender is cast with "as", so a sender of another type arrives in ShowLayer as null
        // instead of throwing here.
        ShowLayer(command.Sender as LayerViewModel);
    }
    
    /// <summary>
    /// Binds to the HideLayer Command
    /// </summary>
    public virtual void HideLayer(LayerViewModel viewModel, bool arg)
    {
    }
    
    public virtual void HideLayerHandler(HideLayerCommand command)
    {
        // The command's Argument becomes the bool passed to HideLayer.
        HideLayer(command.Sender as LayerViewModel, command.Argument);
    }
}
