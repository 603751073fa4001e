/*
 * Binds the leave-battle popup through its generated base and adds no behaviour beyond base
 * initialization and binding.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using DG.Tweening;
using UniRx;

public class PopupLeaveBattleView : PopupLeaveBattleViewBase
{
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
