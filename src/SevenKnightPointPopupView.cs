/*
 * Each time the popup becomes visible, it fills in special hero point progress. It shows an info
 * line built from a localized format with the exchange cost and the first configured exchange's
 * ticket name, a current/max text and a slider.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SevenKnightPointPopupView : SevenKnightPointPopupViewBase
{

	public Text txtInfo;
	public Slider pointSlider;
	public Text txtPercent;

	protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
	public override void Bind()
    {
        base.Bind();
    }


	public override void VisibleChanged(bool arg1)
	{
		base.VisibleChanged(arg1);

		if (arg1)
		{
			var currentPoint = Service<CastleRushService>.Instance.GetSpecialHeroPoint();
			var maxPoint = Service<CastleRushService>.Instance.GetSpecialHeroPointExchange();

			var firstExchange = Service<MasterSettingService>.Instance.SettingRush.SKPExchanges.FirstOrDefault();

            txtInfo.text = string.Format(Localize.Get("CastleRushExchangeHeroInfo"), Formatter.FormatNumber(maxPoint), Service<SummonTicketService>.Instance.GetMasterSummonTicket(firstExchange).Name);

			txtPercent.text = string.Format("{0}/{1}", Formatter.FormatNumber(currentPoint), Formatter.FormatNumber(maxPoint));
			// Multiplying by 1f makes the division floating-point. For example, 30 of 120 gives
			// 0.25, while 150 of 120 gives 1.25 and is clamped to 1.
			pointSlider.value = Mathf.Clamp01(currentPoint*1f/maxPoint); 
		}
	}
}
