using System;
using System.Linq;
using UniRx;

/// <summary>
/// Popup confirm expand equipment.
/// </summary>
public class PopupConfirmExpandEquipController : PopupConfirmExpandEquipControllerBase
{
    /// <summary>
    /// Initialize base method.
    /// </summary>
    public override void ReloadConfirmExpandEquip(PopupConfirmExpandEquipViewModel viewModel)
    {
        base.ReloadConfirmExpandEquip(viewModel);

        // Items are removed one at a time rather than by replacing the list, so existing bindings
        // on Types stay attached.
        var subscribed = viewModel.Types.ToList();
        while (viewModel.Types.Count > 0)
        {
            viewModel.Types.RemoveAt(0);
        }

        foreach (EquipTypeSlotViewModel vm in viewModel.ParamTypes)
        {
            // A slot already shown keeps the subscription of its first load, so a reload does not
            // choose twice; the new slots of a later show are subscribed.
            if (!subscribed.Contains(vm))
            {
                vm.SelectThisEquipType.Subscribe(command =>
                {
                    OnSelectType(viewModel, command.Sender as EquipTypeSlotViewModel);
                });
            }
            viewModel.Types.Add(vm);
        }

        viewModel.Price = viewModel.ParamPrice;
    }

    public void OnSelectType(PopupConfirmExpandEquipViewModel viewModel, EquipTypeSlotViewModel slot)
    {
        // The callback is optional; the popup always closes after a type is chosen.
        if (viewModel.ParamCallback != null) viewModel.ParamCallback(viewModel.ParamParent, slot.TypeEquip);
        this.Publish(new ClosePopupCommand
        {
            ContentType = typeof (PopupConfirmExpandEquipViewModel)
        });
    }
}
