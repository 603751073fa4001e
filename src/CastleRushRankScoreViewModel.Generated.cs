/*
 * A base view model wrapping a single RushRankPoint value, Info, in a P<RushRankPoint> created by
 * Bind. Info delegates both reads and writes to InfoProperty.Value, so it must not be touched
 * before Bind has run. FillProperties registers the wrapper with all flags false, and FillCommands
 * adds no commands.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CastleRushRankScoreViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{

    private P<RushRankPoint> _InfoProperty;

    public CastleRushRankScoreViewModelBase(string id) : 
            base(id)
    {
    }

    public virtual P<RushRankPoint> InfoProperty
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

    public virtual RushRankPoint Info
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
        // Assigning the field directly means a later InfoProperty setter call replaces the wrapper
        // that FillProperties would list.
        _InfoProperty = new P<RushRankPoint>(this, "Info");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_InfoProperty, false, false, false, false));
    }
}
