/*
 * Adds plain, non-reactive state to the base class: a list of longs for loaded categories and a
 * disposable reload handle.
 */
using System.Collections.Generic;
using System;
public class EquipCollectionViewModel : EquipCollectionViewModelBase
{
    public List<long> LoadedCategories = new List<long>();
    public IDisposable ReloadDisposable;

    public EquipCollectionViewModel(string id)
        : base(id)
    {
    }    
}
