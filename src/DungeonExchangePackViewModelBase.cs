using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UnityEngine;
/// <summary>
/// Generated base with no properties or commands yet; everything it has comes from ViewModel
/// through the id passed on.
/// </summary>
[uFrame.Attributes.uFrameIgnoreOption(true)]
public class DungeonExchangePackViewModelBase : ViewModel
{
	
	public DungeonExchangePackViewModelBase(string id) 
	:
		base(id)
    {
    }

}
