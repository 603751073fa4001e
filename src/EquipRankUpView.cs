/*
 * Shows the rank-up panel for one equipment: its view, its current rarity and the rarity one step
 * up, and the gold cost from the view model. A null base clears the view and sets all three labels
 * to zero; ClosePopup publishes a close command naming this view model type.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipRankUpView : EquipRankUpViewBase
{
    public EquipView EquipView;
    public Text LbCurrentRarity;
    public Text LbNextRarity;
    public Text LbRequireGold;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        gameObject.SetActive(arg1);
    }

    public override void BaseEquipChanged(EquipViewModel arg1)
    {
        if (arg1 == null)
        {
            EquipView.ViewModelObject = null;
            SetText(LbCurrentRarity, 0);
            SetText(LbNextRarity, 0);
            SetText(LbRequireGold, 0);
            return;
        }

        EquipView.ViewModelObject = arg1;
        // Both rarities are shown as integers, the next one via Rarity.Next().
        SetText(LbCurrentRarity, arg1.UserEquip.Master.Rarity.ToInt());
        SetText(LbNextRarity, arg1.UserEquip.Master.Rarity.Next().ToInt());
        SetText(LbRequireGold, EquipRankUp.RequireGold);
    }

    public void ClosePopup()
    {
        Publish(new ClosePopupCommand
        {
            ContentType = typeof(EquipRankUpViewModel)
        });
    }
}
