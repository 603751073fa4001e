/*
 * Shows a holy water item's icon, required amount and owned amount. Each value is read from the
 * view model once, after binding, and nothing here updates them later.
 */
using UnityEngine;
using UnityEngine.UI;

public class HolyWaterView : HolyWaterViewBase
{
    /// <summary>
    /// The required amount gets this suffix, and the owned amount is shown in parentheses, so 5
    /// owned shows as (5).
    /// </summary>
    public const string REQUIRE_FORMAT = "{0}匹";
    public const string OWN_FORMAT = "({0})";

    public Image imgHolyWaterIcon;
    public Text txtAmountOwned;
    public Text txtAmountRequired;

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
        SetText(txtAmountRequired, HolyWater.AmountRequired.ToString(), REQUIRE_FORMAT);
        SetText(txtAmountOwned, HolyWater.AmountOwned.ToString(), OWN_FORMAT);

        AssetLoaderManager.Instance.LoadSprite(HolyWater.IconId, delegate (Sprite spr)
        {
            // If the load fails, the current image stays unchanged.
            if (spr != null)
            {
                SetImage(imgHolyWaterIcon, spr);
            }
        }, false);
    }
}
