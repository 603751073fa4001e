/*
 * Renders one purchasable gacha pack button: each UserGacha update sets price, count, background,
 * type icons and the bought-ruby marker, and keeps the UserGacha so showing the view or the pack's
 * limit-refresh callback can redraw it. The pack view model is shared state: this view writes
 * IsGachaUseBoughtRuby, installs OnRefreshLimitNumber and reads myCurGroup for the limit badge.
 * Clicks forward the pack to OnSelectThisPack.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class GachaPackButtonView : GachaPackButtonViewBase
{
	public TMPro.TextMeshProUGUI LbPrice;
	public UnityEngine.UI.Image Background;
	public UnityEngine.UI.Image ImgHeroMini;
	public UnityEngine.UI.Image ImgEquipMini;
	public TMPro.TextMeshProUGUI LbNumber;

    public Sprite SpriteHeroRuby, SpriteEquipRuby, SpriteHonor;
    public GameObject IsBoughtRuby;
    public bool IsGachaRuby;
	public GameObject LimitedGameObject;
	public Text lb_limitText;

	private UserGacha curUserGacha;

	public override void VisibleChanged(bool arg1)
	{
		base.VisibleChanged(arg1);
        ViewBase.SetActive(gameObject, arg1);
		if(arg1)
		{
			if(curUserGacha != null)
			{
				UpdateLimitedObject(curUserGacha);
			}
			// The callback is installed at most once per view model; a handler that is already
			// present is kept.
			if(GachaPack.OnRefreshLimitNumber == null)
			{
				// May run before any UserGachaChanged, in which case there is nothing to redraw
				// yet.
				GachaPack.OnRefreshLimitNumber = () =>
				{
					if(curUserGacha == null) return;
					this.RefreshUI();
					this.UpdateLimitedObject(curUserGacha);
				};
			}
		}
	}

	public void RefreshUI()
	{
		// Reapplies the stored UserGacha; curUserGacha must be set, since UserGachaChanged
		// dereferences it.
		UserGachaChanged(curUserGacha);
	}

	public override void UserGachaChanged(UserGacha arg1)
	{
		curUserGacha = arg1;
		GachaRunInfo runInfo = arg1.GetRunInfo();
        IsGachaRuby = arg1.Master.PayType == CurrencyType.Ruby;
        GachaPack.IsGachaUseBoughtRuby = arg1.Master.IsUseBoughtRuby;
        Utilities.SetActive(IsBoughtRuby, GachaPack.IsGachaUseBoughtRuby);

        // A total price of zero shows the localized free label instead of the digit 0.
        LbPrice.text = (runInfo.TotalPrice == 0) ? Localize.Get("Gacha_Free") : runInfo.TotalPrice.ToString();
				LbNumber.text = string.Format(Localize.Get("Gacha_FormatNumber"), arg1.TotalNumber);
				MasterGacha gacha = arg1.Master;
        // Ruby-paid hero and equip gachas get their own backgrounds; every other combination falls
        // back to SpriteHonor.
        if (gacha.GachaType == GachaResultType.Hero && gacha.PayType == CurrencyType.Ruby)
        {
            Background.sprite = SpriteHeroRuby;
        }
        else if (gacha.GachaType == GachaResultType.Equip && gacha.PayType == CurrencyType.Ruby)
        {
            Background.sprite = SpriteEquipRuby;
        }else
        {
            Background.sprite = SpriteHonor;
        }
				UpdateLimitedObject(arg1);
				
				ViewBase.SetActive(ImgHeroMini, gacha.GachaType == GachaResultType.Hero);
				ViewBase.SetActive(ImgEquipMini, gacha.GachaType == GachaResultType.Equip);
	}

	public void UpdateLimitedObject(UserGacha arg1)
	{
		// The badge shows only when a current group exists with LimitedNumber of zero or more; the
		// text shows LimitedGachaCount minus LimitedNumber, so 10 and 3 give 7, or 0 with no
		// group.
		ViewBase.SetActive(LimitedGameObject, GachaPack.myCurGroup != null && GachaPack.myCurGroup.LimitedNumber >=0 );
		lb_limitText.text = string.Format(Localize.Get("Gacha_LimitNumber"), GachaPack.myCurGroup != null ? arg1.LimitedGachaCount - GachaPack.myCurGroup.LimitedNumber : 0);

	}

	public void OnSelectThisPack()
	{
		bool is_running_tut = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Gacha);
		// While the gacha tutorial runs, only the package the tutorial service accepts can be
		// selected; clicks on others are ignored.
		if(is_running_tut && !Service<TutorialService>.Instance.IsGachaTutorialPackage(this))
		{
			return ;
		}

        if (GachaPack.OnSelectThisPack != null)
        {
			GachaPack.OnSelectThisPack(GachaPack);
		}
	}
}
