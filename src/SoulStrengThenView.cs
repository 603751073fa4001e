/*
 * Binds the soul strengthening view to its view model, adding nothing beyond the base class
 * behaviour.
 */
using DG.Tweening;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;

public class SoulStrengThenView : SoulStrengThenViewBase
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
