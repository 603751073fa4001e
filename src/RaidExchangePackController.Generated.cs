using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using System.Linq;
using UniRx;
using com.lanbeto.aya2.flatbuffers.common;
using Pathfinding;

/// <summary>
/// Adds equipment details to a raid exchange pack after the base reload has run.
/// </summary>
public class RaidExchangePackController : RaidExchangePackControllerBase {
    
    public RaidExchangePackController() {
    }
    
    public override void ReloadRaidExchangePack(RaidExchangePackViewModel viewModel) {
        // The base reload runs first so the pack data is in place before the reward is read.
        base.ReloadRaidExchangePack(viewModel);
        // Only run these commands if the reward type is equip.
        if ((viewModel.Pack.Reward.Type == RewardType.Equip)) {
            // Get an equip from the equip service that we will use as the MasterEquip, 
            // for the view model.
            var equip = Service<EquipService>.Instance.GetMasterEquipById(viewModel.Pack.Reward.ItemId);
            // A null result means the item id matched no master equip; the error is logged and
            // Equip keeps its old value.
            if (equip != null) {
                // Create a viewmodel for the equip
                var equipViewModel = this.CreateViewModel<MasterEquipViewModel>(null);
                // Assign the MasterEquip.
                equipViewModel.MasterEquip = equip;
                // Assign the equip to the viewmodel.
                viewModel.Equip = equipViewModel;
            }
            else {
                // The whole pack is serialized into the log so the failing reward can be
                // identified.
                UnityEngine.Debug.LogError(("Null equip in pack: " + Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(viewModel.Pack)));
            }
        }
        else {
            // Any non-equip reward is logged as an error and Equip is left untouched.
            UnityEngine.Debug.LogError("Reward Exchange must be a Equip");
        }
    }
}
