/*
 * Runs the result popup for an equipment level-up: opening it plays the success sound and fires
 * the SHOW animation, closing it stops that sound. The before and after equipment each use a fixed
 * EquipView that is hidden on a null view model, otherwise rebound and reloaded. ClosePopup
 * publishes a close command naming this view model type.
 */
using UnityEngine;

public class EquipLevelUpResultView : EquipLevelUpResultViewBase
{
    public Animator Anim;
    public EquipView BaseView;
    public EquipView ResultView;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        // Returning here keeps the SHOW trigger from firing when the popup hides.
        if (!arg1)
        {
            AudioManager.Instance.StopSoundEffectByKey("upgrade_success_se");
            return;
        }

        // if open play upgrade_success_se
        AudioManager.Instance.PlaySoundEffectByKey("upgrade_success_se");

        Anim.SetTrigger("SHOW");
    }

    public override void BaseEquipChanged(EquipViewModel arg1)
    {
        if (arg1 == null)
        {
            SetActive(BaseView, false);
        }
        else
        {
            SetActive(BaseView, true);
            BaseView.ViewModelObject = arg1;
            arg1.ExecuteLoadEquip();
        }
    }

    public override void ResultEquipChanged(EquipViewModel arg1)
    {
        if (arg1 == null)
        {
            SetActive(ResultView, false);
        }
        else
        {
            SetActive(ResultView, true);
            ResultView.ViewModelObject = arg1;
            arg1.ExecuteLoadEquip();
        }
    }

    public void ClosePopup()
    {
        Publish(new ClosePopupCommand
        {
            ContentType = typeof(EquipLevelUpResultViewModel)
        });
    }
}
