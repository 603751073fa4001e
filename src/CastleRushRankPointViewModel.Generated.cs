/*
 * A base view model whose single value, Info, is a RushDifficultyArgument held in a
 * P<RushDifficultyArgument>. Bind creates that wrapper, and Info's getter and setter go through
 * InfoProperty.Value. Reading or writing Info before Bind throws, because _InfoProperty is still
 * null. FillProperties exposes the wrapper, and FillCommands contributes no commands of its own.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CastleRushRankPointViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{

    private P<RushDifficultyArgument> _InfoProperty;

    public CastleRushRankPointViewModelBase(string id) : 
            base(id)
    {
    }

    public virtual P<RushDifficultyArgument> InfoProperty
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

    public virtual RushDifficultyArgument Info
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
        // This is written straight to the field, so an override of the virtual InfoProperty setter
        // is not called here.
        _InfoProperty = new P<RushDifficultyArgument>(this, "Info");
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
