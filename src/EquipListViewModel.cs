/*
 * Concrete equipment list view model that adds only a public subscription holder to its base.
 */
using System;

public class EquipListViewModel : EquipListViewModelBase
{
    public IDisposable ReloadDisposable;
    public EquipListViewModel(string id) : base(id)
    {
    }
}
