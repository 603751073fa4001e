/*
 * Extends DungeonEventExchangeViewModelBase with only a public IDisposable slot the class never
 * sets or disposes.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class DungeonEventExchangeViewModel : DungeonEventExchangeViewModelBase
{
    
    public DungeonEventExchangeViewModel(string id) : 
            base(id)
    {
    }
    
    public IDisposable LoadComponentsDisposable;
}
