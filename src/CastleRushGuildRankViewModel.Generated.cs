/*
 * A base view model holding one CastleRushGuildRankInfo value, Info, which reads and writes
 * through a P<CastleRushGuildRankInfo> that Bind creates. Before Bind runs, _InfoProperty is null,
 * so reading or setting Info throws a NullReferenceException unless InfoProperty was set first.
 * FillProperties publishes that wrapper to the base ViewModel. FillCommands adds nothing beyond
 * what the base class lists.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CastleRushGuildRankViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{

    private P<CastleRushGuildRankInfo> _InfoProperty;

    public CastleRushGuildRankViewModelBase(string id) : 
            base(id)
    {
    }

    public virtual P<CastleRushGuildRankInfo> InfoProperty
    {
        get
        {
            return _InfoProperty;
        }
        set
        {
            _InfoProperty = value;
        }
    }

    public virtual CastleRushGuildRankInfo Info
    {
        get
        {
            return InfoProperty.Value;
        }
        set
        {
            InfoProperty.Value = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        _InfoProperty = new P<CastleRushGuildRankInfo>(this, "Info");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All four flags are false here, as for the other single-Info view models in this
        // subsystem. The five popup collections instead pass true for the first two flags.
        list.Add(new ViewModelPropertyInfo(_InfoProperty, false, false, false, false));
    }
}
