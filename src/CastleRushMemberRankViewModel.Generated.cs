/*
 * A base view model with one CastleRushMemberRankInfo value, Info, and one argument-free GoHome
 * command. Bind creates the GoHome signal and the Info wrapper, and until then both are null.
 * Using Info or ExecuteGoHome before Bind therefore throws. ExecuteGoHome pushes a fresh
 * GoHomeCommand into the signal, and FillCommands and FillProperties publish both members after
 * the base class's own.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CastleRushMemberRankViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{

    private P<CastleRushMemberRankInfo> _InfoProperty;

    private Signal<GoHomeCommand> _GoHome;

    public CastleRushMemberRankViewModelBase(string id) : 
            base(id)
    {
    }

    public virtual P<CastleRushMemberRankInfo> InfoProperty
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

    public virtual CastleRushMemberRankInfo Info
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

    public virtual Signal<GoHomeCommand> GoHome
    {
        get
        {
            return _GoHome;
        }
        set
        {
            _GoHome = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        // This goes through the virtual GoHome setter, unlike _InfoProperty below, which is
        // written straight to its field. An overriding setter therefore sees this signal but not
        // the Info wrapper.
        GoHome = new Signal<GoHomeCommand>(this);
        _InfoProperty = new P<CastleRushMemberRankInfo>(this, "Info");
    }

    public virtual void ExecuteGoHome()
    {
        GoHome.OnNext(new GoHomeCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("GoHome", this.GoHome) {ParameterType = typeof(void)});
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_InfoProperty, false, false, false, false));
    }
}
