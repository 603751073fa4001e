/*
 * Sets up a room's slot picker and tracks which slot the user has chosen. LoadSlotSelectData
 * labels each slot item from the current multi event's slot types and marks it free or full from
 * the room's slot state. It also subscribes each item's SelectItem command to SelectItem here.
 * That handler stores the chosen index and type on the parent view model, and
 * UpdateSlotItemSelection then marks only the matching item as selected.
 */
using UnityEngine;
using UniRx;

public class SlotSelectController : SlotSelectControllerBase
{
    public SlotSelectController()
    {
    }

    public override void InitializeSlotSelect(SlotSelectViewModel viewModel)
    {
        base.InitializeSlotSelect(viewModel);
    }

    public override void LoadSlotSelectData(SlotSelectViewModel viewModel)
    {
        base.LoadSlotSelectData(viewModel);

        viewModel.NeedPass = !string.IsNullOrEmpty(viewModel.RoomMsg.RoomInfo.Value.PassCode);
        var slotTypes = Service<LobbyService>.Instance.GetSlotsTypeByEvent(Service<LobbyService>.Instance.MultiEventId);
        // slotTypes and the room's slot list are indexed with the same i as viewModel.Slots, so
        // both need at least as many entries as there are slot items.
        for (int i = 0; i < viewModel.Slots.Count; ++i)
        {
            var slot = viewModel.Slots[i];
            slot.SlotName = "Slot " + slotTypes[i];
            // Only empty versus occupied is shown here; waiting and ready both show as Full.
            slot.SlotPlayerStatus = viewModel.RoomMsg.RoomInfo.Value.Slots(i).Value.State == 0
                                                ? SlotStatus.Free
                                                : SlotStatus.Full;
            // NOTE: uFrame workaround, we make our own subscribe to init child viewmodel value
            slot.SelectItem.Subscribe(x =>
            {
                SelectItem(viewModel, x.Sender);
            });
            slot.SlotIndex = i;
            slot.IsSelected = false;
            // Each slot type string must match a MasterSlotType name, or Enum.Parse throws.
            slot.SlotType = (MasterSlotType)System.Enum.Parse(typeof(MasterSlotType), slotTypes[i]);
        }
    }

    private void UpdateSlotItemSelection(SlotSelectViewModel viewModel)
    {
        for(int i = 0; i < viewModel.Slots.Count; ++i)
        {
            var item = viewModel.Slots[i];
            if(item.SlotIndex == viewModel.CurrentChooseSlot  &&
                item.SlotType == viewModel.CurrentChooseSlotType)
            {
                item.IsSelected = true;
            }
            else
            {
                item.IsSelected = false;
            }
        }
    }

    public void SelectItem(SlotSelectViewModel viewModel, uFrame.MVVM.ViewModels.ViewModel slotSelectItem)
    {
        viewModel.CurrentChooseSlot = ((SlotSelectItemViewModel)slotSelectItem).SlotIndex;
        viewModel.CurrentChooseSlotType = ((SlotSelectItemViewModel)slotSelectItem).SlotType;

        UpdateSlotItemSelection(viewModel);
    }
}
