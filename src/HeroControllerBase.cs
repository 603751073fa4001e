using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// This class, HeroControllerBase, is the base class that all Controllers that are handling HeroViewModel(s).
/// Inherit from this class to add your own logic.
/// NOTE: You should not change this type.
/// </summary>
public class HeroControllerBase : uFrame.MVVM.Controller
{
    /// <summary>
    /// Casts the model to HeroViewModel and throws InvalidCastException for any other type.
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeHero((HeroViewModel)viewModel);
    }

    /// <summary>
    /// Creates a view model with an empty identifier.
    /// </summary>
    public override ViewModel CreateEmpty()
    {
        return new HeroViewModel(string.Empty);
    }

    /// <summary>
    /// This method will be invoked when a HeroViewModel is being initialized.  This allows you to assign Action handlers to your commands in your application to handle when the command is published.
    /// </summary>
    /// <param name="viewModel">The HeroViewModel that has been created and initialized</param>
    public virtual void InitializeHero(HeroViewModel viewModel)
    {
    }

}
