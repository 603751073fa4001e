using System;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GameItemListControllerBase : Controller {

    public GameItemListControllerBase()
    {

    }


    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
		// Base initialization runs before the subclass hook, so overrides see a fully set up view
		// model.
		InitializeGameItemList((GameItemListViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new GameItemListViewModel(string.Empty);
    }

    public virtual void InitializeGameItemList(GameItemListViewModel viewModel)
    {
        // Binding the commands here means an override of InitializeGameItemList must call the base
        // method or both commands do nothing.
        viewModel.LoadItemMenu.Action = LoadItemMenuHandler;
        viewModel.SetList.Action = SetListHandler;
    }


    /// <summary>
    /// Use this handler when you need to make modifications to the viewmodel in response to the LoadItemMenu signal.
    /// </summary>
    /// <param name="viewModel"></param>
    public virtual void LoadItemMenu(GameItemListViewModel viewModel)
    {
    }
    /// <summary>
    /// Use this handler when you need to make modifications to the viewmodel in response to the SetList signal.
    /// </summary>
    /// <param name="viewModel"></param>
    public virtual void SetList(GameItemListViewModel viewModel)
    {
    }

    /// <summary>
    /// This handler is called directly before the LoadItemMenu.
    /// </summary>
    public virtual void LoadItemMenuHandler(LoadItemMenuCommand command)
    {
		// The as cast yields null when the sender is not a GameItemListViewModel, so LoadItemMenu
		// overrides must allow a null argument.
		LoadItemMenu(command.Sender as GameItemListViewModel);    }
    /// <summary>
    /// This handler is called directly before the SetList.
    /// </summary>
    public virtual void SetListHandler(SetListCommand command)
    {
		// Same rule as above: a sender of another type reaches SetList as null.
		SetList(command.Sender as GameItemListViewModel);    }
    
}
