/*
 * Shows one day's login reward: it loads the reward package icon by the item's id, shows the item
 * name and whether the reward is collected, and when the day becomes today's reward it lifts a
 * canvas into a popup sorting layer while a stamp animation plays. The handlers run when the view
 * model properties bound by the base class change.
 */
using UnityEngine;
using UniRx;
using UnityEngine.UI;

public class LoginDayEventView : LoginDayEventViewBase
{
	public Image iconReward;
    public Text lb_day;
    public GameObject glow;
    public GameObject collectedIcon;
    public Animator collectedCtrl;
    public Canvas collectedCanvas;

    /// <summary>
    /// Holds the last IsTodayRewardChanged value so the delayed callback can check whether the day
    /// is still today's reward before lowering the canvas.
    /// </summary>
    private bool _isShow;
    #region Virtual

    public override void DayChanged (int arg1)
	{
	}

    void UpdateShowCollectedReward()
    {
        collectedIcon.SetActive(LoginDayEvent.isRewardCollected);
    }

    public override void rewardItemChanged(LoginRewardItem arg1)
    {
        if (arg1 == null)
            return;
        // Looks up the package by the item's id. If none is found, the icon keeps its previous
        // sprite, but the name and collected flag are still updated.
        var packageReward = Service<RewardService>.Instance.GetMasterRewardPackageById(arg1.ItemId);
        if(packageReward != null)
        {
            AssetLoaderManager.Instance.LoadSprite(packageReward.Icon, (spr) =>
            {
                SetImage(iconReward, spr);
            }, false);
        }
        lb_day.text = LoginDayEvent.rewardItem.Name;
        UpdateShowCollectedReward();
    }

    public override void IsTodayRewardChanged(bool arg1)
    {
        base.IsTodayRewardChanged(arg1);
        glow.SetActive(arg1);
        // Disabling the animator first and re-enabling it before Play restarts the stamp from
        // normalized time 0 each time the flag turns true. When the flag is false, the animator
        // stays disabled.
        collectedCtrl.enabled = false;
        _isShow = arg1;
        if (arg1)
        {
            collectedCanvas.overrideSorting = true;
            collectedCanvas.sortingOrder = 10;
            collectedCanvas.sortingLayerName = "Popup";

            collectedCtrl.enabled = true;
            collectedCtrl.Play("SlampIn1", -1, 0);
            // After 1.4 seconds the canvas drops back to normal sorting, but only if the flag is
            // still true and the canvas has not been destroyed; Unity's null check also catches
            // destroyed objects.
            Runner.Delay(1.4f, () =>
            {
                if (_isShow && collectedCanvas != null)
                {
                    collectedCanvas.overrideSorting = false;
                }
                
            });
        }
        else
        {
            // Resets sorting one frame later instead of at once. The null check skips the reset if
            // the view was destroyed in between.
            Runner.DelayOneFrame(() =>
            {
                if (collectedCanvas != null)
                {
                    collectedCanvas.overrideSorting = false;
                }
               
            });
        }
    }


	protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model)
	{
		base.InitializeViewModel (model);

	}

	public override void Bind ()
	{
		base.Bind ();
	}

	#endregion
}
