/*
 * Adds a count of visible equips, computed by scanning Equips on every read.
 */
using System;
 
using System.Linq;
 
public class BagOfEquipViewModel : BagOfEquipViewModelBase
{
    public IDisposable ReloadDisposable;

    public BagOfEquipViewModel(string id) : base(id)
    {
    }

    public int VisibleEquipCount
    {
        get { return this.Equips.Count(x => x.Visible); }
    }
}
