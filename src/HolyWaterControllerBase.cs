using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// This class, HolyWaterControllerBase, is the base class that all Controllers that are handling HolyWaterViewModel(s).
/// Inherit from this class to add your own logic.
/// NOTE: You should not change this type.
/// </summary>
public class HolyWaterControllerBase : uFrame.MVVM.Controller
{
    /// <summary>
    /// Casts the model to HolyWaterViewModel and throws InvalidCastException for any other type.
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeHolyWater((HolyWaterViewModel)viewModel);
    }

    /// <summary>
    /// Creates a view model with an empty identifier.
    /// </summary>
    public override ViewModel CreateEmpty()
    {
        return new HolyWaterViewModel(string.Empty);
    }

    /// <summary>
    /// This method will be invoked when a HolyWaterViewModel is being initialized.  This allows you to assign Action handlers to your commands in your application to handle when the command is published.
    /// </summary>
    /// <param name="viewModel">The HolyWaterViewModel that has been created and initialized</param>
    public virtual void InitializeHolyWater(HolyWaterViewModel viewModel)
    {
    }

}
