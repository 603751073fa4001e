/*
 * Extends DungeonCommonExchangeViewModelBase only with a public IDisposable slot that the class
 * itself never assigns or disposes.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class DungeonCommonExchangeViewModel : DungeonCommonExchangeViewModelBase
{
    
    public DungeonCommonExchangeViewModel(string id) : 
            base(id)
    {
    }
    
    public IDisposable LoadComponentsDisposable;
}
