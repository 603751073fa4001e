/*
 * Shows a reward package's name and icon, and clears them when the reward is null.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;

public class RewardPackageView : RewardPackageViewBase
{
    public Image ImgIcon;
    public Text LbInfor;

    #region BaseOverride

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        SetActive(gameObject, arg1);
        // Refreshes from the current reward each time the view becomes visible.
        if (arg1 && RewardPackage.Reward != null)
        {
            RewardChanged(RewardPackage.Reward);
        }
    }

    #endregion

    #region Command

    public override void RewardChanged(MasterRewardPackage arg1)
    {
        if (arg1 == null)
        {
            // A null reward clears both the text and the icon.
            SetText(LbInfor, string.Empty);
            SetImage(ImgIcon, null);
        }
        else
        {
            SetText(LbInfor, arg1.Name);
            AssetLoaderManager.Instance.LoadSprite(arg1.Icon, (sprite) =>
            {
                SetImage(ImgIcon, sprite);
            });
        }
    }

    #endregion
}
