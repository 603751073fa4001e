/*
 * Adds nothing to its base view; both overrides only forward to the base implementations.
 */
using UnityEngine;
using UniRx;

public class MaterialInRankSquareView : MaterialInRankSquareViewBase
{
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    public override void Bind()
    {
        base.Bind();
    }
}
