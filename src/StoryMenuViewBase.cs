using UnityEngine;
using System;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
/// <summary>
/// This is the base class for pages that contain StoryMenuViewModel
/// </summary>
public partial class StoryMenuViewBase : ViewBase
{
    
    /// <summary>
    /// The default identifier for StoryMenu's
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// The model type for the StoryMenu view
    /// </summary>
    public override Type ViewModelType
    {
        get
        {
            return typeof(StoryMenuViewModel);
        }
    }
    
    public StoryMenuViewModel StoryMenu
    {
        get
        {
            return (StoryMenuViewModel)this.ViewModelObject;
        }
    }
    
    /// <summary>
    /// Initializes the ViewModel, this is useful if we have a view model that is set in the inspector
    /// </summary>
    /// <param name="model">The model.</param>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// This method will bind the properties, and commands to the instance methods on this instance
    /// </summary>
    public override void Bind()
    {
        base.Bind();
    }
}
