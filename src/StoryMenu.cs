using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
/// <summary>
/// View Model for the StoryMenuViewModel
/// </summary>
public partial class StoryMenuViewModelBase : ViewModel
{
    
    /// <summary>
    /// This view model has no properties or commands of its own; it only passes through to the
    /// base.
    /// </summary>
    public StoryMenuViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// This method will bind the properties, and commands to the instance methods on this instance
    /// </summary>
    public override void Bind()
    {
        // Calls the base so that inherited bindings are still set up.
        base.Bind();
    }
    
    /// <summary>
    /// Fills the commands on this view model, this can be used for default view mapping
    /// </summary>
    /// <param name="list">The list.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    /// <summary>
    /// Fills the properties on this view model, this can be used for default view mapping
    /// </summary>
    /// <param name="list">The list.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
/// <summary>
/// ViewModel Implementation for StoryMenuViewModel
/// </summary>
public  partial class StoryMenuViewModel : StoryMenuViewModelBase
{
    
    public StoryMenuViewModel(string id) : 
            base(id)
    {
    }
}
