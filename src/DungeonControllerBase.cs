/*
 * Binds the dungeon view model's single SelectDungeon command to a handler that passes the sending
 * view model to SelectDungeon, which does nothing unless a subclass overrides it.
 */
using System;
using UnityEngine;


public class DungeonControllerBase : uFrame.MVVM.Controller
{
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeDungeon(((DungeonViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new DungeonViewModel(string.Empty);
    }
    
    public virtual void InitializeDungeon(DungeonViewModel viewModel)
    {
        viewModel.SelectDungeon.Action = new System.Action<SelectDungeonCommand>(this.SelectDungeonHandler);
    }
    
    public virtual void SelectDungeon(DungeonViewModel viewModel)
    {
    }
    
    public virtual void SelectDungeonHandler(SelectDungeonCommand command)
    {
        // A sender of another type arrives as null rather than throwing.
        this.SelectDungeon(command.Sender as DungeonViewModel);
    }
}
