/*
 * Fills one raid exchange entry from two inputs. A pack change sets the cost item's icon, the cost
 * count and the name. An equip change sets the stat labels and shows the reward under
 * RewardHolder. The reward view is created once and then reused by swapping its view model.
 */
using UnityEngine;
using UnityEngine.UI;


using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;

public class RaidExchangePackView : RaidExchangePackViewBase
{
    public Text LbName;

    public Text LbStatNames;

    public Text LbStatValues;

    public Image ImgIconDragonItem;

    public Text LbNumberDragonItem;

    public Transform RewardHolder;
    private MasterEquipView _rewardView;

    public override void PackChanged(MasterRaidExchange arg1)
    {
        base.PackChanged(arg1);
        // Returns before touching any label when the pack or its reward is missing, so the labels
        // keep their earlier values.
        if (arg1 == null || arg1.Reward == null) return;

        // The cost item's icon sprite loads asynchronously and is assigned in the callback once
        // loading finishes.
        var icon = Service<MiscService>.Instance.GetMasterMiscById(arg1.SourceId);
        AssetLoaderManager.Instance.LoadSprite(icon.IconId, sprite=> { ImgIconDragonItem.sprite = sprite; });
        SetText(LbNumberDragonItem, arg1.SourceNumber + Localize.Get("RaidExchange_Unit"), "{0}");

        SetText(LbName, arg1.Name, "{0}");
    }

    public override void EquipChanged(MasterEquipViewModel arg1)
    {
        base.EquipChanged(arg1);
        if(arg1 == null || arg1.MasterEquip == null) return;
        string statNames = EquipController.GetFixedStatNames(arg1.MasterEquip);
        string statValues = EquipController.GetFixedStatValues(arg1.MasterEquip);

        SetText(LbStatNames, statNames, "{0}");
        SetText(LbStatValues, statValues, "{0}");

        // Only the first equip change creates the reward view; later changes rebind it, so views
        // never pile up under the holder.
        if (_rewardView == null)
        {
            _rewardView = InstantiateView("MasterEquip", arg1) as MasterEquipView;
            if(_rewardView != null)
            {
                _rewardView.transform.SetParent(RewardHolder);
                // Position and scale are reset after parenting so the reward sits at the holder's
                // origin at unit size.
                _rewardView.transform.localPosition = Vector3.zero;
                _rewardView.transform.localScale = Vector3.one;
            }
        }
        else
        {
            _rewardView.ViewModelObject = arg1;
        }
    }
}
