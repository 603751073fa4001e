/*
 * Shows one tower floor: each bound property change toggles or fills its own UI element, covering
 * the floor label, clear and select markers, friend avatar, mission reward and badge reward.
 * Sprites come from the asset loader and are set only when its callback runs.
 */
using UnityEngine;
using uFrame.MVVM.Views;

using UnityEngine.UI;
public class TowerFloorView : TowerFloorViewBase
{
    public Text LbName;

    /// <summary>
    /// 클리어 여부
    /// </summary>
    public GameObject ObjInClear;
    /// <summary>
    /// 프렌드 여부
    /// </summary>
    public Image ImgFriend;
    /// <summary>
    /// 버튼에 포커스 여부
    /// </summary>
    public GameObject ObjInSelect;


    public MissionRewardView RewardView;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        gameObject.SetActive(arg1);
    }

    [Header("Badge Reward")]

    public GameObject ObjBadgeReward;
    public Image ImgBadgeReward;
    public Text LbBadgeReward;

    public override void StageChanged(UserTowerStage arg1)
    {
        base.StageChanged(arg1);

        if (arg1 != null)
        {

            var stage = arg1.Master;

            // The badge shows only when the four drop lists hold more than one reward in total and
            // BadgeReward is above zero; one item in DropRewards and the rest empty gives 1, so no
            // badge.
            var sumRewards = stage.DropRewards.Count + stage.DropRewards2.Count + stage.DropRewards3.Count + stage.DropRewards4.Count;

            var isAvailBadgeReward = ((sumRewards > 1) && (arg1.Master.BadgeReward > 0));

            ViewBase.SetActive(ObjBadgeReward, isAvailBadgeReward);


            if (isAvailBadgeReward)
            {

                ViewBase.SetText(LbBadgeReward, arg1.Master.BadgeTitle, "{0}");

                // BadgeReward serves both as the flag above and as the sprite id to load.
                AssetLoaderManager.Instance.LoadSprite(arg1.Master.BadgeReward, (spr) =>
                {

                    ViewBase.SetImage(ImgBadgeReward, spr);

                }, false);
            }
        }
    }

    public override void IsSelectChanged(bool arg1)
    {
        base.IsSelectChanged(arg1);

        ViewBase.SetActive(ObjInSelect, arg1);
    }

    public override void IsClearChanged(bool arg1)
    {
        base.IsClearChanged(arg1);

        ViewBase.SetActive(ObjInClear, arg1);
    }

    public override void RewardChanged(MissionRewardViewModel arg1)
    {
        base.RewardChanged(arg1);

        // The view model is assigned only when shown, so a hidden RewardView keeps its previous
        // one.
        var isAvailBadgeReward = arg1 != null && arg1.Reward != null;

        ViewBase.SetActive(RewardView, isAvailBadgeReward);

        if (isAvailBadgeReward)
        {

            RewardView.ViewModelObject = arg1;
        }
    }

    public override void IndexChanged(int arg1)
    {
        base.IndexChanged(arg1);

        
        // Index counts from zero, so index 0 is labelled floor 1.
        ViewBase.SetText(LbName, string.Format(Localize.Get("CastleTower_FloorNumber"), arg1 + 1) , "{0}");
    }

    public override void FriendChanged(UserInfo arg1)
    {
        base.FriendChanged(arg1);

        // The avatar sprite arrives later, in the loader callback.
        ViewBase.SetActive(ImgFriend, arg1 != null);

        if(arg1 != null)
        {
            AssetLoaderManager.Instance.LoadSprite(arg1.AvatarId, (spr) =>
            {

                ViewBase.SetImage(ImgFriend, spr);

            }, false);
        }
    }
}
