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

public partial class LayerManagerControllerBase : uFrame.MVVM.Controller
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
    /// The base setup runs first, then the cast to LayerManagerViewModel, which throws for any
    /// other view model type.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeLayerManager(((LayerManagerViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Blank view model for the framework, built with an empty identifier.
        return new LayerManagerViewModel(string.Empty);
    }
    
    /// <summary>
    /// Creating bindings, or initializing the data on view model.  This code is executed once and only once for the view model.  Note, commonly you'll want to create a protected virtual method in the derived class, and invoke it within this method.  EG: InitializeLayerManager(var viewModel)
    /// </summary>
    public virtual void InitializeLayerManager(LayerManagerViewModel viewModel)
    {
        // The five manager commands are bound here. Assigning Action replaces any earlier handler
        // on the same command.
        viewModel.CloseToolTip.Action = new Action<CloseToolTipCommand>(this.CloseToolTipHandler);
        viewModel.OpenToolTip.Action = new Action<OpenToolTipCommand>(this.OpenToolTipHandler);
        viewModel.ProcessScheduleTasks.Action = new Action<ProcessScheduleTasksCommand>(this.ProcessScheduleTasksHandler);
        viewModel.PreloadCommonScreen.Action = new Action<PreloadCommonScreenCommand>(this.PreloadCommonScreenHandler);
        viewModel.ClickBackLayer.Action = new Action<ClickBackLayerCommand>(this.ClickBackLayerHandler);
    }
    
    /// <summary>
    /// Binds to the ProcessScheduleTasks Command
    /// </summary>
    public virtual void ProcessScheduleTasks(LayerManagerViewModel viewModel)
    {
    }
    
    /// <summary>
    /// Binds to the ClickBackLayer Command
    /// </summary>
    public virtual void ClickBackLayer(LayerManagerViewModel viewModel)
    {
    }
    
    public virtual void CloseToolTipHandler(CloseToolTipCommand command)
    {
        // The tooltip handlers pass the whole command object on, not just its Argument, so
        // overrides can read every field of the command.
        CloseToolTip(command.Sender as LayerManagerViewModel, command);
    }
    
    public virtual void OpenToolTipHandler(OpenToolTipCommand command)
    {
        OpenToolTip(command.Sender as LayerManagerViewModel, command);
    }
    
    public virtual void ProcessScheduleTasksHandler(ProcessScheduleTasksCommand command)
    {
        // Sender goes through an "as" cast; a sender of the wrong type reaches the override as
        // null.
        ProcessScheduleTasks(command.Sender as LayerManagerViewModel);
    }
    
    /// <summary>
    /// Binds to the CloseToolTip Command
    /// </summary>
    public virtual void CloseToolTip(LayerManagerViewModel viewModel, CloseToolTipCommand arg)
    {
    }
    
    /// <summary>
    /// Binds to the OpenToolTip Command
    /// </summary>
    public virtual void OpenToolTip(LayerManagerViewModel viewModel, OpenToolTipCommand arg)
    {
    }
    
    public virtual void PreloadCommonScreenHandler(PreloadCommonScreenCommand command)
    {
        // The Argument is a plain ViewModel, so any view model type can be passed on for
        // preloading.
        PreloadCommonScreen(command.Sender as LayerManagerViewModel, command.Argument);
    }
    
    public virtual void ClickBackLayerHandler(ClickBackLayerCommand command)
    {
        // The back-layer click carries no argument; only the sender is passed on.
        ClickBackLayer(command.Sender as LayerManagerViewModel);
    }
    
    /// <summary>
    /// Binds to the PreloadCommonScreen Command
    /// </summary>
    public virtual void PreloadCommonScreen(LayerManagerViewModel viewModel, uFrame.MVVM.ViewModels.ViewModel arg)
    {
    }
}
