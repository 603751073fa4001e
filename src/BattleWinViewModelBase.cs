/*
 * Win screen that adds no state or commands of its own. Every override simply defers to the
 * battle-end base, so behaviour is that of BattleEndStatusViewModel.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleWinViewModelBase : BattleEndStatusViewModel
{
    public BattleWinViewModelBase(string id) : base(id)
    {
    }
    
    public override void Bind()
    {
        base.Bind();
    }
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
