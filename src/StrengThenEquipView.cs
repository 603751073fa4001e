/*
 * Runs the equipment strengthening animation in two stages: the show command plays SHOW, and when
 * SHOW completes the handler issues ExecuteStartAnim, whose command plays PLAY.
 */
using UnityEngine;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UniRx;
using DG.Tweening;

public class StrengThenEquipView : StrengThenEquipViewBase
{
    public AnimatorHelper AnimManager;


    public override void ShowAnimExecuted(ShowAnimCommand command)
    {
        Debug.Log("ShowAnimExecuted.............");
        AnimManager.Play(TriggerName.SHOW);
        // The handler unhooks itself after its first completion, so later animation events cannot
        // issue StartAnim again; a non-SHOW state still unhooks it.
        AnimManager.OnAnimationComplete = (state) =>
        {
            if (state == TriggerName.SHOW.ToString())
            {
                Debug.Log("ShowAnimEnd.............");
                ExecuteStartAnim();
            }
            AnimManager.OnAnimationComplete = null;
        };
    }



    public override void StartAnimExecuted(StartAnimCommand command)
    {
        Debug.Log("StartAnimExecuted.............");
        AnimManager.Play(TriggerName.PLAY);
        // A PLAY completion only logs, and the handler then unhooks itself.
        AnimManager.OnAnimationComplete = (state) =>
        {
            if (state == TriggerName.PLAY.ToString())
            {
                Debug.Log("StartAnim.............");
            }
            AnimManager.OnAnimationComplete = null;
        };
    }



    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
