/*
 * Concrete dungeon view model; adds nothing and passes the id to its base.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class DungeonViewModel : DungeonViewModelBase
{

    public DungeonViewModel(string id) 
	:
		base(id)
    {
    

    }
}
