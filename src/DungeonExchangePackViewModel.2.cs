using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// Hand-written half of the pair; the generated base below only forwards the id, so members added
/// here are kept apart from the generated file.
/// </summary>
public class DungeonExchangePackViewModel : DungeonExchangePackViewModelBase
{

    public DungeonExchangePackViewModel(string id) 
	:
		base(id)
    {
    

    }
}
