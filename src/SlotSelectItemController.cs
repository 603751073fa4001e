/*
 * Forwards its initialize, load and select calls to the base class unchanged. SlotSelectController
 * subscribes to each item's SelectItem command to record which slot was chosen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SlotSelectItemController : SlotSelectItemControllerBase
{
    public SlotSelectItemController()
    {
    }

    public override void InitializeSlotSelectItem(SlotSelectItemViewModel viewModel)
    {
        base.InitializeSlotSelectItem(viewModel);
    }

    public override void LoadSlotItemData(SlotSelectItemViewModel viewModel)
    {
        base.LoadSlotItemData(viewModel);
    }

    public override void SelectItem(SlotSelectItemViewModel viewModel)
    {
        base.SelectItem(viewModel);
    }
}
