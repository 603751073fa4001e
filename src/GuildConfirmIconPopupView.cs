/*
 * Shows the guild icon change confirmation: the cost is put into a localized description, and each
 * of the two icon ids is loaded as a sprite and set on its own Image.
 */
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;

public class GuildConfirmIconPopupView : GuildConfirmIconPopupViewBase
{
    //Add UI references here
    public Image imgIcon1;

    public Image imgIcon2;

    //UI Reference (do not delete this comment)
    public Text txtCost;

    public override void CostChanged(int arg1)
    {
        // The localized template gets the cost as its only format argument, so a cost of 500 fills
        // its {0} slot with 500.
        txtCost.text = string.Format(Localize.Get("GUILD_ICON_CONFIRM_DESC"), arg1);
    }

    public override void Icon1Changed(long arg1)
    {
        // The sprite is set only inside the load callback, so the image keeps its old sprite until
        // that callback runs.
        AssetLoaderManager.Instance.LoadSprite(arg1, spr => ViewBase.SetImage(imgIcon1, spr));
    }

    public override void Icon2Changed(long arg1)
    {
        AssetLoaderManager.Instance.LoadSprite(arg1, spr => ViewBase.SetImage(imgIcon2, spr));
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
