using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// This class, HeroInBagControllerBase, is the base class that all Controllers that are handling HeroInBagViewModel(s).
/// Inherit from this class to add your own logic.
/// NOTE: You should not change this type.
/// </summary>
public class HeroInBagControllerBase : uFrame.MVVM.Controller
{
    /// <summary>
    /// Casts the model to HeroInBagViewModel and throws InvalidCastException for any other type.
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeHeroInBag((HeroInBagViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new HeroInBagViewModel(string.Empty);
    }

    /// <summary>
    /// This method will be invoked when a HeroInBagViewModel is being initialized.  This allows you to assign Action handlers to your commands in your application to handle when the command is published.
    /// </summary>
    /// <param name="viewModel">The HeroInBagViewModel that has been created and initialized</param>
    public virtual void InitializeHeroInBag(HeroInBagViewModel viewModel)
    {
        // Routes each command to its handler; setting Action again replaces any previous handler.
        viewModel.ClickHeroInBag.Action = new System.Action<ClickHeroInBagCommand>(ClickHeroInBagHandler);
        viewModel.LoadHeroInBag.Action = new System.Action<LoadHeroInBagCommand>(LoadHeroInBagHandler);
        viewModel.LoadHeroInBagDone.Action = new System.Action<LoadHeroInBagDoneCommand>(LoadHeroInBagDoneHandler);
    }

    public virtual void ClickHeroInBag(HeroInBagViewModel viewModel)
    {
    }

    public virtual void LoadHeroInBag(HeroInBagViewModel viewModel)
    {
    }

    public virtual void LoadHeroInBagDone(HeroInBagViewModel viewModel)
    {
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroInBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroInBagViewModel</param>
    public virtual void ClickHeroInBagHandler(ClickHeroInBagCommand command)
    {
        // The "as" cast passes null when Sender is not a HeroInBagViewModel; overrides must allow
        // for that.
        ClickHeroInBag(command.Sender as HeroInBagViewModel);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroInBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroInBagViewModel</param>
    public virtual void LoadHeroInBagHandler(LoadHeroInBagCommand command)
    {
        LoadHeroInBag(command.Sender as HeroInBagViewModel);
    }

    /// <summary>
    /// This method handles commands with a known type originating from a HeroInBagViewModel
    /// </summary>
    /// <param name="command">The Command, messaged originating from the HeroInBagViewModel</param>
    public virtual void LoadHeroInBagDoneHandler(LoadHeroInBagDoneCommand command)
    {
        LoadHeroInBagDone(command.Sender as HeroInBagViewModel);
    }
}
