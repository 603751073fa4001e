/*
 * Shows one schedule day: the view model's timestamp becomes month/day text, and the Current flag
 * turns the highlight image on or off.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class DungeonScheduleDayButtonView : DungeonScheduleDayButtonViewBase
{
    public Text txtDay;
    public Image imgCurrent;

	protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);

	}

	public override void Bind()
	{
		base.Bind();

	}

    public override void TimeChanged(long arg1)
    {
        base.TimeChanged(arg1);
        var objTime = TimeHelper.GetDateTimeWithTimeStamp(arg1);
        // Example: a timestamp that TimeHelper turns into 7 March gives "3/7", with no zero
        // padding.
        txtDay.text = string.Format("{0}/{1}", objTime.Month, objTime.Day);
    }

    public override void CurrentChanged(bool arg1)
    {
        base.CurrentChanged(arg1);
        imgCurrent.enabled = arg1;
    }
}
