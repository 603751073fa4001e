/*
 * Adds a public disposable handle and a list of item data to the base view model.
 */
using System.Collections.Generic;
using System;

public class GameItemListViewModel : GameItemListViewModelBase
{
    public IDisposable ReloadDisposable;
    public List<ItemData> GameItemDatas = new List<ItemData>();

    public GameItemListViewModel(string id) : base(id)
    {
    }
}
