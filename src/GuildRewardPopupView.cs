/*
 * Drives the reward popup from its visibility. Showing it plays the SHOW animator state and starts
 * the list-load command, and hiding it plays IDLE. Reward entries are built from their view models
 * and destroyed on removal.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;

public class GuildRewardPopupView : GuildRewardPopupViewBase
{
    //Add UI references here
    public Animator AnimManager;

    //UI Reference (do not delete this comment)
    public override ViewBase ListRewardCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void ListRewardRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void VisibleChanged(bool arg1)
    {
        // The base handler runs before the animation switch and the list load.
        base.VisibleChanged(arg1);
        AnimManager.Play(arg1 ? "SHOW" : "IDLE");

        if (arg1)
        {
            // The load command fires on every show, not only the first one.
            ExecuteLoadList();
        }
    }
}
