/*
 * Fills the guild level-up confirmation from three bound values. Both levels are shown with a
 * "Lv." prefix, so 4 becomes "Lv.4". The price is shown as plain integer text.
 */
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

public class GuildLevelUpConfirmView : GuildLevelUpConfirmViewBase
{
    //Add UI references here

    //UI Reference (do not delete this comment)
    public Text txtLevel1;

    public Text txtLevel2;

    public Text txtPrice;

    public override void Level1Changed(int arg1)
    {
        txtLevel1.text = string.Format("Lv.{0}", arg1);
    }

    public override void Level2Changed(int arg1)
    {
        txtLevel2.text = string.Format("Lv.{0}", arg1);
    }

    public override void PriceChanged(int arg1)
    {
        // No localization or grouping is applied, so 12000 shows as "12000".
        txtPrice.text = arg1.ToString();
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
