/*
 * Shows one selectable slot in the slot selection popup: its name, a coloured free or full status,
 * and a border whose alpha marks selection. A press selects the slot only when it is free.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotSelectItemView : SlotSelectItemViewBase
{
    public Text SlotName;
    public Text SlotStatusName;
    public Image Boder;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
    }

    public override void SlotNameChanged(string arg1)
    {
        base.SlotNameChanged(arg1);
        if (arg1 != null)
        {
            // A null name leaves the previous text; otherwise the text is read from the view model
            // rather than from the argument.
            SlotName.text = SlotSelectItem.SlotName;
        }
    }

    public override void SlotPlayerStatusChanged(SlotStatus arg1)
    {
        base.SlotPlayerStatusChanged(arg1);
        switch (arg1)
        {
            case SlotStatus.Full:
                SlotStatusName.text = Localize.Get("Full");
                SlotStatusName.color = Color.red;
                break;
            case SlotStatus.Free:
                SlotStatusName.text = Localize.Get("Free");
                SlotStatusName.color = Color.green;
                break;
            default:
                // Statuses other than Full and Free turn the label red and keep its current text.
                SlotStatusName.color = Color.red;
                break;
        }
    }

    public void SelectItem()
    {
        if (SlotSelectItem.SlotPlayerStatus == SlotStatus.Free)
        {
            SlotSelectItem.ExecuteSelectItem();
        }
    }
    public override void IsSelectedChanged(bool arg1)
    {
        base.IsSelectedChanged(arg1);
        // The border keeps its colour, and only its alpha switches between visible and zero,
        // following IsSelected on the view model.
        Boder.color = new Color(Boder.color.r, Boder.color.g, Boder.color.b, SlotSelectItem.IsSelected ? 255 : 0);
    }
}
